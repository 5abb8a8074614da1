/*
 * Opens the bureau file list through the shared application object, and the command is enabled
 * only while the application reports a bureau connection.
 */
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Show the bureau file list 
    /// </summary>
    class BureauCatalogueCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public BureauCatalogueCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            App.auditApp.ShowBureauFileList();
        }

        public override bool CanExecute(object parameter)
        {
            // The flag is read on every call, so the enabled state follows the current connection.
            return App.auditApp.BurauIsConnected;
        }
    }
}
