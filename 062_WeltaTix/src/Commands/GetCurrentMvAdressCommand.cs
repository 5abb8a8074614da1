using AuditBasicUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Get the current MV address on the control 
    /// </summary>
    class GetCurrentMvAdressCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public GetCurrentMvAdressCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            // ActiveStorageUnit is passed as it is, so it can be null when no storage unit is
            // open. No CanExecute override guards this call.
            TAuditBasic.GetCurrentMvAdressOnControl(App.auditApp.ActiveStorageUnit);
        }
    }
}
