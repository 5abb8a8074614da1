namespace AccountsBalancesModelUnit
{
    /// <summary>The document's account balance view model: the view shows the balances of the document's accounts database.</summary>
    [Borland.Delphi.TUnitName("AccountsBalancesModelUnit")]
    public class TAccountsBalancesModel : CYVEVIAModelUnit.TMEPModel
    {
        public TAccountsBalancesModel(DataModelTypes.IMEPModelManager ModelManager) : base(ModelManager)
        {
        }
    }
}
