using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// SAF-T import command (hidden, no action) 
    /// </summary>
    public class ImportSaftCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public ImportSaftCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            // Collapsed keeps the button hidden. Execute is empty, so the command has no action
            // even when CanExecute is true.
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
        }

        /// <summary>
        /// Determines whether the command can be executed.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override bool CanExecute(object parameter)
        {
            // The null check must stay first, because the later terms dereference
            // ActiveStorageUnit. The command is enabled only when the unit is not shared, the user
            // has no lock on the file and account manipulation is not locked.
            return (App.auditApp.ActiveStorageUnit != null) &&
                    CurrentStorageUnitIsNotShared() &&
                   !App.auditApp.ActiveStorageUnit.UserHasLockedFile &&
                   !App.auditApp.ActiveStorageUnit.UserControlHandler.LockAccountManipulation();
        }
    }
}
