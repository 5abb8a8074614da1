using System.Diagnostics;
using Borland.Delphi;

namespace ExecuteExternalUnit
{
    /// <summary>
    /// Starts the outside programs the audit program hands files and pages to.
    /// </summary>
    [TUnitName("ExecuteExternalUnit")]
    public static class TExecuteExternal
    {
        /// <summary>Opens the page or HTML file in the system's browser (the program registered for it).</summary>
        public static void StartHtmlBrowser(string FileName)
        {
            Process.Start(new ProcessStartInfo(FileName) { UseShellExecute = true });
        }
    }
}
