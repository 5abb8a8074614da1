using System.Diagnostics;
using Borland.Delphi;

namespace ExecuteExternalUnit
{
    /// <summary>
    /// Starts the outside programs the audit program hands files and pages to.
    /// </summary>
    [TUnitName("ExecuteExternalUnit")]
    public static partial class TExecuteExternal
    {
        /// <summary>
        /// The system's start of a program, document, folder or address (Process.Start), which every routine here goes
        /// through; the tests put their own in place to see what is handed to the system.
        /// </summary>
        internal static System.Func<ProcessStartInfo, Process> StartProcess = Process.Start;

        /// <summary>Opens the page or HTML file in the system's browser (the program registered for it).</summary>
        public static void StartHtmlBrowser(string FileName)
        {
            StartProcess(new ProcessStartInfo(FileName) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens the folder in the file explorer: AExplorerView shows it with the folder tree beside it
        /// (explorer's /e switch), ANewWindow always opens a new window (/n). Both off: the folder is
        /// opened as the shell opens a folder.
        /// </summary>
        public static void ExploreFolder(string Folder, bool AExplorerView, bool ANewWindow)
        {
            if (!AExplorerView && !ANewWindow)
            {
                StartProcess(new ProcessStartInfo(Folder) { UseShellExecute = true });
                return;
            }
            string Switches = (ANewWindow ? "/n," : "") + (AExplorerView ? "/e," : "");
            StartProcess(new ProcessStartInfo("explorer.exe", Switches + "\"" + Folder + "\"") { UseShellExecute = true });
        }
    }
}
