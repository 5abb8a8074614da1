using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>Makes the user's own report of the open document: its options dialog, which shows the report.</summary>
    class CreateOwnReportCommand : BaseCommand
    {
        public CreateOwnReportCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override bool CanExecute(object parameter)
        {
            return App.auditApp.ActiveStorageUnit != null;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{E91C5B72-4A8D-4D06-B3F1-2C6E0A9D7B85}", LogNetUnit.TLogLevel.LogInformation, LogNetUnit.TLogType.LogVerbose, "=> CreateOwnReportCommand");
            OwnReportOptionsFormUnit.TOwnReportOptionsForm.Execute(App.auditApp.ActiveStorageUnit, CommandDesecription);
        }
    }
}
