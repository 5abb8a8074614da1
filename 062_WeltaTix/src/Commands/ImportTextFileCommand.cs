/*
 * Command for importing a text file, hidden when created. It is enabled only while a storage unit
 * is open, the user has not locked the file, the file is not shared and account manipulation is
 * not locked.
 */
using WeltaTix.Classes;
using AccountsManagerInterfaceUnit;
using LogNetUnit;
using System.Windows;


namespace WeltaTix.Commands
{
    class ImportTextFileCommand : BaseCommand
    {
        public ImportTextFileCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Collapsed;
        }

        public override void Execute(object parameter)
        {
        }

        public override bool CanExecute(object parameter)
        {
            // The null check comes first, and && short-circuits, so the later members are read
            // only when a storage unit exists.
            return (null != App.auditApp.ActiveStorageUnit) && 
                !App.auditApp.ActiveStorageUnit.UserHasLockedFile && 
                BaseCommand.CurrentStorageUnitIsNotShared() &&
                !App.auditApp.ActiveStorageUnit.UserControlHandler.LockAccountManipulation();
        }
    }

}
