using CYVEVIAMessagesUnit;

namespace WeltaTix.Modules.TeamWork.Services
{
    /// <summary>
    /// The program's side of the team-work service (audit files kept and shared on the service). The service is not on
    /// these machines: it is never connected, and its file browser tells the user so.
    /// </summary>
    public class TeamWorkIntegrationService
    {
        public static TeamWorkIntegrationService Instance { get; } = new TeamWorkIntegrationService();

        /// <summary>The browser of the files kept on the team-work service (open one of them); not connected here.</summary>
        public void FileBrowser()
        {
            TMEPMessages.ErrMsg(TErrMsgKind.emsgInfo, 0, "The team-work service is not connected.");
        }
    }
}
