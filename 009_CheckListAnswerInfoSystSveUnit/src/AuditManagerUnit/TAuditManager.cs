namespace AuditManagerUnit
{
    /// <summary>
    /// The audit document's model manager (one of the storage unit's model managers): the models the program's views show
    /// of the document, made the first time they are asked for.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditManagerUnit")]
    public partial class TAuditManager : TorvaVio.TMEPModelManager
    {
        private ImportControlModelUnit.TImportControlModel FImportControlModel;

        /// <summary>The document's import control (its import history), made the first time.</summary>
        public ImportControlModelUnit.TImportControlModel InsertImportControlModel()
        {
            if (FImportControlModel == null)
                FImportControlModel = new ImportControlModelUnit.TImportControlModel(this);
            return FImportControlModel;
        }

        /// <summary>The model's view: the WPF view the program's view creators make of it; else the account balances' or the row managers' own view.</summary>
        protected internal override DataModelTypes.IMEPView CreateView(System.ComponentModel.Component AOwner, DataModelTypes.IMEPModel Model, object Options, DataModelTypes.IMEPView CurrentView)
        {
            DataModelTypes.IMEPView Result = WpfViewFactoryUnit.TWpfViewFactory.CreateView(Model, Options, CurrentView);
            if (Result == null && Model is AccountsBalancesModelUnit.TAccountsBalancesModel)
                Result = new AccountsBalancesViewUnit.TAccountsBalancesView(AOwner);
            else if (Result == null && Model is ReRowManagerDocumentUnit.TReRowManagerModel)
                Result = new ReRowManagerDocumentUnit.TReRowManagerView(AOwner);
            return Result;
        }

        /// <summary>Forgets the document's imports (a converted document starts without them).</summary>
        public void ClearImportHistory()
        {
            InsertImportControlModel().ImportHistory.Clear();
        }
    }
}
