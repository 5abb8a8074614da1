using System.Diagnostics;
using System.IO;
using Borland.Delphi;
using Microsoft.Win32;

namespace CyveviaAdobeReaderVersion
{
    /// <summary>
    /// The PDF reader installed on the machine: the program registered under Windows' App Paths
    /// for the Adobe Reader (AcroRd32.exe) or Acrobat (Acrobat.exe), the user's entry before the
    /// machine's.
    /// </summary>
    [TUnitName("CyveviaAdobeReaderVersion")]
    public static class TAdobeReaderVersion
    {
        const string AppPaths = @"Software\Microsoft\Windows\CurrentVersion\App Paths\";
        static readonly string[] ReaderPrograms = { "AcroRd32.exe", "Acrobat.exe" };

        /// <summary>The full path of the reader program; empty when none is registered or its file is gone.</summary>
        public static string PdfReaderApp
        {
            get
            {
                foreach (string Program in ReaderPrograms)
                    foreach (RegistryKey Root in new[] { Registry.CurrentUser, Registry.LocalMachine })
                        using (RegistryKey Key = Root.OpenSubKey(AppPaths + Program))
                        {
                            string App = Key != null ? Key.GetValue("") as string : null;
                            if (!string.IsNullOrEmpty(App) && File.Exists(App.Trim('"')))
                                return App.Trim('"');
                        }
                return "";
            }
        }

        public static bool PdfReaderIsInstalled()
        {
            return PdfReaderApp != "";
        }

        /// <summary>Starts the reader App on the file.</summary>
        public static void LaunchPdfReader(string App, string FileName)
        {
            Process.Start(new ProcessStartInfo(App, "\"" + FileName + "\"") { UseShellExecute = false });
        }
    }
}
