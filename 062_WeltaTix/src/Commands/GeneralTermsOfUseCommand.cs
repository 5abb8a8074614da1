/*
 * Opens the general terms of use in a browser for the running version. The web address comes from
 * a culture-specific resource string, in which a placeholder is replaced by the version, and the
 * result goes to a new StartUrlCommand that does the actual launch. The menu entry is hidden when
 * created.
 */
using System.Windows;
using System.Resources;
using System.Globalization;
using WeltaTix.Classes;
using WeltaTix.Properties;
using LogNetUnit;
using VersionUnit;


namespace WeltaTix.Commands
{
    public class GeneralTermsOfUseCommand : BaseCommand
    {
        /// <summary>
        /// Placeholder text inside the resource string that is replaced by the version digits.
        /// </summary>
        private const string prgogamleveransX = "XXXX";
        string _filePath = "";

        public GeneralTermsOfUseCommand(string commandDescription, string filePath)
        {
            _filePath = filePath;
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Collapsed;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{F99A7EBA-8C49-4173-B303-6963C85687FF}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> GeneralTermsOfUseCommand");
            LogFunctionCount.Add("{6B95CB88-0A93-4050-9041-9D0062282ECF}");

            // The two true arguments let the resource manager create the set and fall back to
            // parent cultures when the current UI culture has none of its own.
            System.Resources.ResourceSet localeInfo = Resources.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);
            string generalTerms = localeInfo.GetString("Menu_Filename_GeneralTerms");
            // Major and minor are concatenated without a separator, so version 4.2 gives "42".
            string urlVersion = App.auditApp.Version.Internal.MajorVersion.ToString() + App.auditApp.Version.Internal.MinorVersion.ToString();
            // For a resource value ending in "/XXXX/terms.pdf" and version 4.2, the result ends in
            // "/42/terms.pdf".
            string URL_WITH_VERSION = generalTerms.Replace(prgogamleveransX, urlVersion);
            StartUrlCommand cmd = new StartUrlCommand("");
            cmd.Execute(URL_WITH_VERSION);

            Log.Msg("{8E3A48E6-40E4-40AB-ABF1-6EFDFAA9B871}", TLogLevel.LogInformation, TLogType.LogVerbose, "GeneralTermsOfUseCommand =>");
        }
    }
}
