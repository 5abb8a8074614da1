/*
 * Opens the user manual address from a resource string through the base command's ShowVersionUrl.
 * The command is hidden when created.
 */
using System.Windows;
using WeltaTix.Classes;
using LogNetUnit;
using WeltaTix.Properties;

namespace WeltaTix.Commands
{
    class UserManualCommand : BaseCommand
    {
        string _filePath = "";
        public UserManualCommand(string commandDescription, string filePath)
        {
            _filePath = filePath;
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Collapsed;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{768978D8-9E99-496D-BA43-4CE8C466DA8F}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> UserManualCommand");
            LogFunctionCount.Add("{E52F10CE-8DF4-4552-9760-A3DABFFEB979}");

            // The address comes from resources, not from the file path passed to the constructor.
            string resource = Resources.Www_UserManual;
            BaseCommand.ShowVersionUrl(resource);

            Log.Msg("{5E366DC3-BB59-4A3F-8D6F-6357F7BEE0A1}", TLogLevel.LogInformation, TLogType.LogVerbose, "UserManualCommand =>");
        }
    }
}
