using System.Diagnostics;
using System.IO;

namespace ExecuteExternalUnit
{
    public static partial class TExecuteExternal
    {
        /// <summary>
        /// Starts the bureau's client register program, the program the settings name (section [Bureau], ClientProgram);
        /// false when none is set or the file is not there (no bureau program is on these machines).
        /// </summary>
        public static bool StartClientProgram()
        {
            string Program = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString("Bureau", "ClientProgram", "", false);
            if (Program == "" || !File.Exists(Program))
                return false;
            StartProcess(new ProcessStartInfo(Program) { UseShellExecute = true, WorkingDirectory = Path.GetDirectoryName(Program) });
            return true;
        }
    }
}
