using AccountsManagerUnit;

namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>
        /// The document's accounts: its accounts manager over a database of its own (a new one in the temporary folder the
        /// first time it is asked for).
        /// </summary>
        public TAccountsManager AccountsManager
        {
            get
            {
                TAccountsManager Result = (TAccountsManager)StorageUnit.InsertModelManager(typeof(TAccountsManager));
                if (!Result.IsDBOpen())
                    InitAccountsManager(Result, true);
                return Result;
            }
        }

        /// <summary>
        /// Opens aAccountsManager over a database in the temporary folder (a new one when aCreateDb) and gives the account
        /// row managers the accounts as their main account list.
        /// </summary>
        public void InitAccountsManager(TAccountsManager aAccountsManager, bool aCreateDb)
        {
            aAccountsManager.Init(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".db"), aCreateDb, (uint)System.Globalization.CultureInfo.CurrentCulture.LCID, AMConstantsUnit.TAMDbType.adtSQLite, "", false);
            AccountRowModelManager.AccountList = new MainAccountListUnit.TMainAccountList(aAccountsManager);
        }
    }
}
