namespace ReRowManagerDocumentUnit
{
    /// <summary>
    /// The document's account row manager view model: the view shows the row manager (the balance sheet's or the income
    /// statement's account rows) picked in its combo box, whose index it keeps (0 the income statement, 1 the balance
    /// sheet, as the account row manager view command sets it).
    /// </summary>
    [Borland.Delphi.TUnitName("ReRowManagerDocumentUnit")]
    public class TReRowManagerModel : CYVEVIAModelUnit.TMEPModel
    {
        public TReRowManagerModel(DataModelTypes.IMEPModelManager ModelManager) : base(ModelManager)
        {
        }

        public int LastSelectRowManagerComboBoxIndex { get; set; }
    }
}
