using ExportToExcelUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Togle between ExportToOffice implementation versions 
    /// </summary>
    public class ToggleOfficeExportFunctionVersionCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public ToggleOfficeExportFunctionVersionCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{18B62BE4-3902-4071-B5FD-4CC55E00F147}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> ToggleOfficeExportFunctionVersionCommand");
            Classes.LogFunctionCount.Add("{EFBDB3DF-EAEE-415F-B409-1818302C5566}");
            // The export service is resolved from the shared container on each run. If no
            // IOfficeExport is resolved, the as-cast gives null and the toggle is skipped.
            IOfficeExport exportXlsOfficeIns = DelphiUnityUnit.TDelphiUnity.GetInstance()
                .Resolve(typeof(IOfficeExport)) as IOfficeExport;
            // Each run flips the setting, so running the command twice restores the previous
            // version.
            if (exportXlsOfficeIns != null)
                exportXlsOfficeIns.ToggleUseOldFunctionVersion();
            Classes.Log.Msg("{A473340F-3FBC-49FA-B415-21BD91A6FBEE}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "ToggleOfficeExportFunctionVersionCommand =>");
        }
    }
    
}
