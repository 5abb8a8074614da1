/*
 * Execute creates a fresh model manager from OpenDgdTemplates and lets the template functions fill
 * it. It registers the manager with OpenDgdTemplates only when loading reports success. CanExecute
 * requires the template functions instance to exist.
 */
using AuditWpTemplateFunctionsUnit;
using DocumentGeneratorModelManagerUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>Opens templates of an archive for editing (the program's template functions let the user pick them).</summary>
    class OpenEditableDgdTemplatesCommand : BaseCommand
    {
        public OpenEditableDgdTemplatesCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override bool CanExecute(object parameter)
        {
            return TWpTemplateFunctions.Instance != null;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{3F0B7A52-9C1D-4E86-A2B4-6D8E1F5C0A97}", LogNetUnit.TLogLevel.LogInformation, LogNetUnit.TLogType.LogVerbose, "=> OpenEditableDgdTemplatesCommand");
            TDocumentGeneratorModelManager manager = App.auditApp.OpenDgdTemplates.NewModelManager();
            // On a false result the new manager is never passed to TemplatesAdded, so a cancelled
            // or failed load adds nothing.
            if (TWpTemplateFunctions.Instance.LoadEditableDgdTemplate(manager))
                App.auditApp.OpenDgdTemplates.TemplatesAdded(manager);
        }
    }
}
