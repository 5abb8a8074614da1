using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Shows (and lets the user set) the bureau's status of the open document's client; only for a bureau client's file
    /// while the bureau program is connected.
    /// </summary>
    class SetOrShowClientStatusButtonCommand : BaseCommand
    {
        public SetOrShowClientStatusButtonCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override bool CanExecute(object parameter)
        {
            AuditStorageUnit.TAuditStorageUnit document = App.auditApp.ActiveStorageUnit;
            return document != null && document.IsBureauFile && App.auditApp.BurauIsConnected;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{C47E2A90-1B6D-4F38-9E5C-7A2D8B0F6E13}", LogNetUnit.TLogLevel.LogInformation, LogNetUnit.TLogType.LogVerbose, "=> SetOrShowClientStatusButtonCommand");
            App.auditApp.ShowStatus();
        }
    }
}
