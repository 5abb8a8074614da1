/*
 * Asks the active storage unit to write its "flat" model file. The command is enabled only while a
 * storage unit is open. Execute still checks for one and shows an error message when none is
 * present.
 */
using AuditStorageUnit;
using CYVEVIAMessagesUnit;
using WeltaTix.Properties;

namespace WeltaTix.Commands
{
    class GenerateFlatMvModelFileCommand : BaseCommand
    {
        public GenerateFlatMvModelFileCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            TAuditStorageUnit asu = App.auditApp.ActiveStorageUnit;
            // Repeats the CanExecute check so that a direct call with no open file gets a message
            // instead of a null dereference.
            if (null != asu)
                App.auditApp.ActiveStorageUnit.GenerateFlatModelFile();
            else
                TMEPMessages.ErrMsg(TErrMsgKind.err_DefUseCaseNotRaised, 3972, "To create a 'Flat'-model file you have to have a StorageUnit - So create a file first :)");
        }

        public override bool CanExecute(object parameter)
        {
            return null != App.auditApp.ActiveStorageUnit;
        }
    }
}
