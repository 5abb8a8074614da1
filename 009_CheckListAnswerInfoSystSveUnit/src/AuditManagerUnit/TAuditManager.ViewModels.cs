namespace AuditManagerUnit
{
    public partial class TAuditManager
    {
        private ReRowManagerDocumentUnit.TReRowManagerModel FReRowManagerModel;
        private AccountsBalancesModelUnit.TAccountsBalancesModel FAccountsBalancesModel;

        /// <summary>The document's account row manager view model, made the first time.</summary>
        public ReRowManagerDocumentUnit.TReRowManagerModel InsertReRowManagerModel()
        {
            if (FReRowManagerModel == null)
                FReRowManagerModel = new ReRowManagerDocumentUnit.TReRowManagerModel(this);
            return FReRowManagerModel;
        }

        /// <summary>The document's account balance view model, made the first time.</summary>
        public AccountsBalancesModelUnit.TAccountsBalancesModel InsertAccountsBalancesModel()
        {
            if (FAccountsBalancesModel == null)
                FAccountsBalancesModel = new AccountsBalancesModelUnit.TAccountsBalancesModel(this);
            return FAccountsBalancesModel;
        }
    }
}
