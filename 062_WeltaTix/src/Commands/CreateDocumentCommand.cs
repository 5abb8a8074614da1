using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>Makes a new audit document in place of the open one (the application object's new document).</summary>
    class CreateDocumentCommand : BaseCommand
    {
        /// <summary>Its caption (the command panel's button) is the new engagement's, as the Files menu's item has it.</summary>
        public CreateDocumentCommand()
        {
            this.CommandDesecription = AuditAppRes.Properties.Resources.cNewMission;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{8B3F1D27-6C4A-4E95-A2D0-3F7E9C1B5A64}", LogNetUnit.TLogLevel.LogInformation, LogNetUnit.TLogType.LogVerbose, "=> CreateDocumentCommand");
            App.auditApp.NewAppDocument();
        }
    }
}
