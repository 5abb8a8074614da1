/*
 * Starts the ISLLight tool and is visible from construction. Its log messages carry empty
 * identifiers, and, unlike most commands here, it does not add to LogFunctionCount.
 */
using System.Windows;
using WeltaTix.Classes;
using LogNetUnit;
using ISLLightUnit;

namespace WeltaTix.Commands
{
    class NjDirectCommand : BaseCommand
    {
        public NjDirectCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("", TLogLevel.LogInformation, TLogType.LogVerbose, "=> NjDirectCommand");
            TISLLight.Run();
            Log.Msg("", TLogLevel.LogInformation, TLogType.LogVerbose, "NjDirectCommand =>");
        }
    }
}
