/*
 * Shows the operation status through the application. The command is shown only when a file is
 * open and the bureau is connected. It is enabled only when that file is also a bureau file.
 */
using System.Windows;
using WeltaTix.Classes;
using AuditStorageUnit;
using LogNetUnit;

namespace WeltaTix.Commands
{
    class OperationStatusCommand : BaseCommand
    {
        public OperationStatusCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{4FE7E1E6-0A31-477E-BBC3-42DB01BFC071}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> OperationStatusCommand");
            LogFunctionCount.Add("{7D10A2AE-21EC-4AC1-9872-DF81E1E7A561}");

            App.auditApp.ShowStatus();

            Log.Msg("{B71AE2AF-5CBF-4A70-A335-CCF3F0F01F88}", TLogLevel.LogInformation, TLogType.LogVerbose, "OperationStatusCommand =>");
        }

        /// <summary>
        /// CanExecute also updates Visibility, so visibility is recomputed whenever the UI queries
        /// whether the command can run.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            var asu = App.auditApp.ActiveStorageUnit;
            if ((null != asu) && App.auditApp.BurauIsConnected) {
                this.Visibility = Visibility.Visible;
            }
            else {
                this.Visibility = Visibility.Collapsed;
            }
            // A file that is open with a connected bureau but is not a bureau file leaves the
            // command visible but disabled.
            return (null != asu) && App.auditApp.BurauIsConnected && asu.IsBureauFile;
        }
    }
}
