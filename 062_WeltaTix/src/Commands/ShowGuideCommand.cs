using System.IO;
using System.Windows;
using CyveviaSystemTypes;
using WeltaTix.Properties;
using WeltaTix.Classes;
using LogNetUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Opens the PDF guide named by a resource string. A copy in the program folder's "customer"
    /// subfolder takes precedence, and the guide in the program folder itself is the fallback. The
    /// command is hidden when created.
    /// </summary>
    class ShowGuideCommand : BaseCommand
    {
        public ShowGuideCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Collapsed;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{32778CF8-8996-44AF-B539-22E85E9975A8}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> ShowGuideCommand");
            LogFunctionCount.Add("{A87AF6C8-D771-4EA3-BD30-58C0967B63E8}");

            
            string guide = Resources.Menu_Filename_Guide;
            // Paths are built by plain concatenation, so ProgramPath must end with a backslash:
            // "C:\Prog\" and "guide.pdf" give "C:\Prog\customer\guide.pdf".
            if (File.Exists(TMEPGlobal.ProgramPath + "customer\\" + guide))
                BaseCommand.StartPdfReader(TMEPGlobal.ProgramPath + "customer\\" + guide);
            else
            {
                // The fallback is not checked for existence; StartPdfReader receives the path as
                // it is.
                BaseCommand.StartPdfReader(TMEPGlobal.ProgramPath + Resources.Menu_Filename_Guide);
            }
            Log.Msg("{61371E70-017C-43BA-AD25-33A945FA2930}", TLogLevel.LogInformation, TLogType.LogVerbose, "ShowGuideCommand =>");
        }
    }
}
