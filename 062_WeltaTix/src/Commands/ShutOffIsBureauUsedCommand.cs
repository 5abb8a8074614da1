using CyveviaSystemTypes;
using WeltaTix.Classes;
using LogNetUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Command whose Execute writes only the entry log message and counts the call. It touches no
    /// state and logs no exit message.
    /// </summary>
    class ShutOffIsBureauUsedCommand : BaseCommand
    {
        public ShutOffIsBureauUsedCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;            
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{D480452B-72D1-4EE1-B01D-CD981AC8D9C9}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> ShutOffIsBureauUsedCommand");
            LogFunctionCount.Add("{35E383ED-B32D-4E6A-BA41-3D985A76676F}");
        }
    }
}
