using System.Windows;
using WeltaTix.Classes;
using LogNetUnit;
using VersionUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Opens a version-specific report PDF from a release web location. The address is built from a
    /// fixed base, the version digits and a fixed document name, and is passed to the base
    /// command's ShowVersionUrl. The command is enabled only away from the start page.
    /// </summary>
    class ShowReportInfoCommand : BaseCommand
    {
        string _filePath = "";
        public ShowReportInfoCommand(string commandDescription, string filePath)
        {
            _filePath = filePath;
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{9D47A343-0434-4B2A-84B6-2FD085D259E3}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> ShowReportInfoCommand");
            LogFunctionCount.Add("{C4A3C3A1-33C8-4D35-A151-796CFB4755C1}");

            string pathRev = "http://delivery.example/releases/Revision";
            string resource = "Rapporten Övergripande revisionsstrategi_Härifrån hämtas texterna";
            // Major and minor are concatenated, so version 3.5 gives "35".
            string urlVersion = App.auditApp.Version.Internal.MajorVersion.ToString() + App.auditApp.Version.Internal.MinorVersion.ToString();
            // With version 3.5 the address is the base followed by "/35/" and the document name
            // with ".pdf"; spaces and non-ASCII letters are passed on unencoded.
            string urlResource = pathRev + "/" + urlVersion + "/" + resource + ".pdf";
            BaseCommand.ShowVersionUrl(urlResource);

            Log.Msg("{B4C29571-3B9C-49DB-ADAA-0496189AB2F6}", TLogLevel.LogInformation, TLogType.LogVerbose, "ShowReportInfoCommand =>");
        }

        public override bool CanExecute(object parameter)
        {
            return BaseCommand.IsOtherThanStartPageActive();
        }
    }
}
