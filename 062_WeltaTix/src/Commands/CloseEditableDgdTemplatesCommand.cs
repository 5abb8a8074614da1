/*
 * Enabled only while OpenDgdTemplates counts at least one template; Execute logs its entry and
 * then has OpenDgdTemplates close them.
 */
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>Closes the templates open for editing (unsaved changes are dropped; the save command saves them).</summary>
    class CloseEditableDgdTemplatesCommand : BaseCommand
    {
        public CloseEditableDgdTemplatesCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override bool CanExecute(object parameter)
        {
            // App.auditApp is read without a null check, so it must exist whenever WPF queries
            // this command.
            return App.auditApp.OpenDgdTemplates.DgdTemplateCount > 0;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{D2C84F17-0E6B-4A39-B5D1-7E9A3C0F2B48}", LogNetUnit.TLogLevel.LogInformation, LogNetUnit.TLogType.LogVerbose, "=> CloseEditableDgdTemplatesCommand");
            App.auditApp.OpenDgdTemplates.Close(false);
        }
    }
}
