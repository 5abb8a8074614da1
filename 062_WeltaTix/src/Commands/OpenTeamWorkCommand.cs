using System.Windows;
using WK.Analytics;
using WeltaTix.Modules.TeamWork.Services;
using WeltaTix.Properties;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Open file dialog 
    /// </summary>
    class OpenTeamWorkCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public OpenTeamWorkCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            // The entry and exit log lines bracket the call, so an exception inside FileBrowser
            // leaves an entry line with no matching exit line.
            Classes.Log.Msg("{722D7975-4F87-4987-945E-4F3C60B23135}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> OpenTeamWorkCommand");
            Classes.LogFunctionCount.Add("{ED3B9593-C2F2-42B1-AD36-F3BF13981DD1}");

            // The analytics event is sent before the browser opens, so it is recorded even if
            // FileBrowser throws.
            AnalyticsService.SendSingleEvent("TeamWork", "OpenTeamWorkCommand");

            TeamWorkIntegrationService.Instance.FileBrowser();
            Classes.Log.Msg("{FAC58191-18A5-4B39-A0DF-FFFF9DE5131E}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "OpenTeamWorkCommand =>");
        }
    }
}
