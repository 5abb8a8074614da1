/*
 * Opens the version-specific PDF user guide from a release web location. The address is built from
 * a fixed base path, the version digits and a fixed document name, and a new StartUrlCommand then
 * opens it. The command is visible from construction.
 */
using System.Windows;
using WeltaTix.Classes;
using LogNetUnit;
using VersionUnit;

namespace WeltaTix.Commands
{
    class GuideWeltaTixCommand : BaseCommand
    {
        string _filePath = "";
        public GuideWeltaTixCommand(string commandDescription, string filePath)
        {
            _filePath = filePath;            
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{954C7EAD-B692-4894-AE49-87A450DB24F4}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> GuideWeltaTixCommand");
            LogFunctionCount.Add("{7FD24912-7512-45A0-A779-04706C7B4502}");

            string pathToGuide = "http://delivery.example/releases/Revision";
            string Rev = "Handledning Revision";

            // Major and minor are joined as text, so version 3.5 gives "35".
            string urlVersion = App.auditApp.Version.Internal.MajorVersion.ToString() + App.auditApp.Version.Internal.MinorVersion.ToString();
            // With version 3.5 the address becomes the base path followed by "/35/Handledning
            // Revision.pdf"; the space in the name is left unencoded.
            string urlGuide = pathToGuide + "/"+ urlVersion + "/" + Rev + ".pdf";
            StartUrlCommand cmd = new StartUrlCommand("");
            cmd.Execute(urlGuide);

            Log.Msg("{39682539-D9F7-4081-AAE7-4FB7BCCC3ADA}", TLogLevel.LogInformation, TLogType.LogVerbose, "GuideWeltaTixCommand =>");
        }
    }
}
