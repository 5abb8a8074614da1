using System.IO;

namespace AuditStorageUnit
{
    /// <summary>
    /// The document's accounts database (its accounts manager): an SQLite database in a working folder of the document's
    /// own, made the first time it is asked for; it is written into the storage file with the document.
    /// </summary>
    public partial class TAuditStorageUnit
    {
        AccountsManagerUnit.TAccountsManager FAccountsManager;

        public AccountsManagerInterfaceUnit.IAccountsManager AccountsManager
        {
            get
            {
                if (FAccountsManager == null)
                {
                    string Dir = Path.Combine(Path.Combine(CyveviaSystemUtils.TFileUtils.GetTempPath(), "AuditDocuments"), System.Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(Dir);
                    AccountsManagerUnit.TAccountsManager Manager = new AccountsManagerUnit.TAccountsManager();
                    Manager.SetStorageUnit(FStorageUnit);
                    ((AccountsManagerInterfaceUnit.IAccountsManager)Manager).Init(Path.Combine(Dir, "accounts.db"), true, 1053, AMConstantsUnit.TAMDbType.adtSQLite);
                    FStorageUnit.AddWriteEntry(Manager);
                    FAccountsManager = Manager;
                }
                return FAccountsManager;
            }
        }
    }
}
