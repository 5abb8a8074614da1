using System.Windows;
using WeltaTix.Classes;
using ExecuteExternalUnit;
using LogNetUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Starts the external client register program. Its visibility is decided once, in the
    /// constructor, from whether the bureau is connected at that moment.
    /// </summary>
    class RunClientRegisterCommand : BaseCommand
    {
        public RunClientRegisterCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            // Unlike OperationStatusCommand, this check is not repeated later in the code shown,
            // so a later change in the bureau connection leaves the visibility as set here.
            if (!App.auditApp.BurauIsConnected)
                this.Visibility = Visibility.Collapsed;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{D1008CE7-EABD-4117-B258-502A5F981A39}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> RunClientRegisterCommand");
            LogFunctionCount.Add("{2C9D9D27-6DD5-46CE-9C46-B11DA6F5F2AB}");

            TExecuteExternal.StartClientProgram();

            Log.Msg("{A1F20DC5-520C-43A9-9D3B-B25F0EC34A83}", TLogLevel.LogInformation, TLogType.LogVerbose, "RunClientRegisterCommand =>");
        }
    }
}
