using AuditStorageUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Go to the fundamental data form 
    /// </summary>
    class GoToImportDataFormCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public GoToImportDataFormCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{0F9D1AA2-4B46-4A79-BB25-CF4FD2481F06}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> GoToImportDataFormCommand");

            AuditStorageUnit.TAuditStorageUnit auditStorageUnit = App.auditApp.ActiveStorageUnit;
            if (auditStorageUnit != null)
            {
                // The form is looked up by the exact name "fundamental data" in the navigation
                // tree. If no form matches, nothing is queued.
                MvNavigationTreeUnit.TMvFormItemMd mvFormMd =
                 MvNavigationTreeUnit.TMvFormItemMd.FindMvForm(
                    auditStorageUnit.GetTreeModel(false), "fundamental data");
                if (mvFormMd != null)
                {
                    // The flag is set before queuing, so it is already in place when the queued
                    // command executes the item.
                    mvFormMd.SetActivePage = true;
                    string resStr = mvFormMd.GetAddress().GetAsString();
                    // The item is queued rather than run directly. The address string tells
                    // ExecuteItemMdCommand which item to execute.
                    App.auditApp.EnqueueCommand("ExecuteItemMdCommand", mvFormMd.GetAddress().GetAsString());
                }
            }

            Classes.Log.Msg("{FF15A777-A212-4EAE-9C5D-8CE928A54936}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "GoToImportDataFormCommand =>");
        }

        public override bool CanExecute(object parameter)
        {
            // Requires an active view and the start page to be hidden.
            return ActiveView() != null && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ShowStartPage;
        }
    }
}
