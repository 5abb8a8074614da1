using AuditStorageUnit;
using System.IO;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Copies the active file's database to a fixed path.
    /// </summary>
    class SaveDbCommand : BaseCommand
    {
        public SaveDbCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            TAuditStorageUnit asu = App.auditApp.ActiveStorageUnit;
            if (null != asu)
            {
                string fileName = asu.AccountsManager.GetDatabaseFilename();
                // With overwrite set to true, File.Copy replaces the target if it already exists.
                File.Copy(fileName, @"c:\debugdb.mdb", true);
            }
        }
    }
}
