/*
 * Switches logging on or off each time it runs.
 */
using LogNetUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    class LoggingActiveCommand : BaseCommand
    {
        public LoggingActiveCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{A1CDF067-3B83-4C3B-BF90-88B89A2EB40A}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> LoggingActiveCommand");
            LogFunctionCount.Add("{E4FD4206-7FC7-4FFD-BE64-01B7C624E757}");

            // The entry message above is written under the old setting and the exit message below
            // under the new one, so only one of them may be recorded.
            Log.LogActive = !Log.LogActive;

            Log.Msg("{ECFE4F8F-6F52-4BF5-9557-940FA2027278}", TLogLevel.LogInformation, TLogType.LogVerbose, "LoggingActiveCommand =>");
        }
    }
}
