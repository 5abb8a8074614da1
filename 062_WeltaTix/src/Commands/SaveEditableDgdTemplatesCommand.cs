/*
 * Enabled only while the template functions exist and templates are open; Execute walks every
 * model manager of OpenDgdTemplates and saves each through the template functions.
 */
using AuditWpTemplateFunctionsUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>Saves the templates open for editing back to their archive.</summary>
    class SaveEditableDgdTemplatesCommand : BaseCommand
    {
        public SaveEditableDgdTemplatesCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override bool CanExecute(object parameter)
        {
            return TWpTemplateFunctions.Instance != null && App.auditApp.OpenDgdTemplates.DgdTemplateCount > 0;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{6A1E9D30-4B7C-4F25-8E0A-C3D5B2F7E614}", LogNetUnit.TLogLevel.LogInformation, LogNetUnit.TLogType.LogVerbose, "=> SaveEditableDgdTemplatesCommand");
            // Each index is saved only when its manager holds at least one model, so an empty
            // manager is never written back.
            for (int i = 0; i < App.auditApp.OpenDgdTemplates.ModelManagerCount; i++)
                if (App.auditApp.OpenDgdTemplates.get_ModelManagers(i).ModelsCount > 0)
                    TWpTemplateFunctions.Instance.SaveEditableDgdTemplate(App.auditApp.OpenDgdTemplates.get_ModelManagers(i));
        }
    }
}
