using System.Windows;
using CyveviaSystemTypes;
using WeltaTix.Classes;
using LogNetUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Starts the newsletter subscription flow. The command stays disabled while the customer
    /// information marks a demo as active.
    /// </summary>
    public class RegisterNewsCommand : BaseCommand
    {
        public RegisterNewsCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{03A949E6-1722-4BC4-83F6-E5B1A8E452EC}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> RegisterNewsCommand");
            LogFunctionCount.Add("{4F18147C-C9DC-4DF0-93BA-29D5C83CCC14}");

            NewsletterSubscriptionUnit.TNewsletterSubscription.Execute();

            Log.Msg("{D15AA6A9-D506-4FBB-9611-1DE64AC55BD1}", TLogLevel.LogInformation, TLogType.LogVerbose, "RegisterNewsCommand =>");
        }

        public override bool CanExecute(object parameter)
        {
            // Reads the global customer information each time the UI queries enablement, so ending
            // demo mode enables the command without recreating it.
            return !TMEPGlobal.GetInstance().CustomerInfo.DemoActive;
        }
    }
}
