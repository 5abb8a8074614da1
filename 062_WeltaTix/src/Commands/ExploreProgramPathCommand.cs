using WeltaTix.Classes;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using CyveviaSystemTypes;
using ExecuteExternalUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Opens the program's installation folder in an external file browser when invoked. The folder
    /// comes from the global program path, and the call sits between an entry and an exit log
    /// message, with the entry also counted by its identifier.
    /// </summary>
    class ExploreProgramPathCommand : BaseCommand
    {
        public ExploreProgramPathCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{BE80B720-FBDC-4947-AD66-FE99AC3F3E59}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> ExploreProgramPathCommand");
            LogFunctionCount.Add("{9235403E-8433-4CC9-BBB4-CCD2BE64A207}");
            string ProgramPath = TMEPGlobal.ProgramPath;

            TExecuteExternal.ExploreFolder(ProgramPath, false, false);                       

            Log.Msg("{6361C3E0-0F78-43D7-83EA-BC9AD7AAB234}", TLogLevel.LogInformation, TLogType.LogVerbose, "ExploreProgramPathCommand =>");
        }
    }
}
