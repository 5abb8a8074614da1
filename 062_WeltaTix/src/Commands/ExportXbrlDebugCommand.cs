using ExportXbrlDebugFormUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Show the XBRL debug export form 
    /// </summary>
    class ExportXbrlDebugCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public ExportXbrlDebugCommand (string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            // This runs before the storage unit is read, so any field processing on the main form
            // finishes before the export form sees the data.
            App.auditApp.MainForm.ProcessField();
            AuditStorageUnit.TAuditStorageUnit auditStorageUnit = App.auditApp.ActiveStorageUnit;
            // With no active storage unit the form is not shown and the command does nothing.
            if (auditStorageUnit != null)
                TExportXbrlDebugForm.Execute(auditStorageUnit);
        }
    }

}
