using CyveviaSystemTypes;
using WeltaTix.Classes;
using LogNetUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Command whose Execute writes only the entry log message and counts the call; no exit message
    /// is logged and no other state is touched.
    /// </summary>
    class ShutOffIsBureauConnectedCommand : BaseCommand
    {
        public ShutOffIsBureauConnectedCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;            
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{34C84B0C-CEE9-4248-BA62-D4628540BE73}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> ShutOffIsBureauConnectedCommand");
            LogFunctionCount.Add("{9F81B835-8038-46FE-96BF-FBF25808FF57}");
        }
    }
}
