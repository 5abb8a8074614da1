namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>
        /// The document's account row managers (balance sheet, income statement ...). They are made over the document's
        /// accounts, which are taken in first: the storage file holds them before the row managers, whose intervals take
        /// the accounts when they are read.
        /// </summary>
        public AccountRowModelManagerUnit.TAccountRowModelManager AccountRowModelManager
        {
            get
            {
                _ = AccountsManager;
                return (AccountRowModelManagerUnit.TAccountRowModelManager)StorageUnit.InsertModelManager(typeof(AccountRowModelManagerUnit.TAccountRowModelManager));
            }
        }

        /// <summary>The ids of the row managers of the document's balance sheet and income statement.</summary>
        public const string cBalanceSheet = "BalanceSheet";
        public const string cIncomeStatement = "IncomeStatement";

        public AccountRows.TDataRowManager BalanceSheetDataRowManager
        {
            get { return AccountRowModelManager.FindRowManager(cBalanceSheet) as AccountRows.TDataRowManager; }
        }

        public AccountRows.TDataRowManager IncomeStatementDataRowManager
        {
            get { return AccountRowModelManager.FindRowManager(cIncomeStatement) as AccountRows.TDataRowManager; }
        }

        /// <summary>The accounts of the document's posts (the rows of its balance sheet and income statement).</summary>
        public AccountUnit.IPostAccountList PostAccountList
        {
            get { return new AccountUnit.TPostAccountList(this); }
        }

        /// <summary>
        /// Opens aAccountsManager over a SQLite database of its own in the temporary folder (a new one when aCreateDb; LCID
        /// 1053, as the program's accounts databases are stored) and gives the account row managers the accounts as their
        /// main account list.
        /// </summary>
        public void InitAccountsManager(AccountsManagerUnit.TAccountsManager aAccountsManager, bool aCreateDb)
        {
            aAccountsManager.Init(System.IO.Path.Combine(CyveviaSystemUtils.TFileUtils.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".db"), aCreateDb, 1053, AMConstantsUnit.TAMDbType.adtSQLite, "", false);
            AccountRowModelManager.AccountList = new MainAccountListUnit.TMainAccountList(aAccountsManager);
        }
    }
}
