namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The document's account row managers (balance sheet, income statement ...).</summary>
        public AccountRowModelManagerUnit.TAccountRowModelManager AccountRowModelManager
        {
            get { return (AccountRowModelManagerUnit.TAccountRowModelManager)StorageUnit.InsertModelManager(typeof(AccountRowModelManagerUnit.TAccountRowModelManager)); }
        }

        /// <summary>
        /// Opens aAccountsManager over a database in the temporary folder (a new one when aCreateDb) and gives the account
        /// row managers the accounts as their main account list.
        /// </summary>
        public void InitAccountsManager(AccountsManagerUnit.TAccountsManager aAccountsManager, bool aCreateDb)
        {
            aAccountsManager.Init(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".db"), aCreateDb, (uint)System.Globalization.CultureInfo.CurrentCulture.LCID, AMConstantsUnit.TAMDbType.adtSQLite, "", false);
            AccountRowModelManager.AccountList = new MainAccountListUnit.TMainAccountList(aAccountsManager);
        }
    }
}
