using System.IO;

namespace ISLLightUnit
{
    /// <summary>
    /// The remote support program (ISL Light), with which the supplier's support sees the user's screen: the program the
    /// settings name (section [Support], ISLLight; ISLLight.exe in the program's folder when none is set).
    /// </summary>
    [Borland.Delphi.TUnitName("ISLLightUnit")]
    public class TISLLight
    {
        /// <summary>Starts the support program; false, with the user told, when it is not there.</summary>
        public static bool Run()
        {
            string Program = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString("Support", "ISLLight", "", false);
            if (Program == "")
                Program = Path.Combine(CyveviaSystemTypes.TMEPGlobal.ProgramPath, "ISLLight.exe");
            if (!File.Exists(Program))
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "The support program " + Program + " is not installed.");
                return false;
            }
            return ExecuteExternalUnit.TExecuteExternal.CYVEVIAShellExecute(System.IntPtr.Zero, "open", Program, "", Path.GetDirectoryName(Program), 1);
        }
    }
}
