using System.Windows;
using CyveviaSystemTypes;
using WeltaTix.Classes;
using ReCustomerinfoUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Shows the available application updates. The command is disabled for the print-out version,
    /// which is read from the customer information.
    /// </summary>
    class UpdateApplicationOnInternetCommand : BaseCommand
    {
        public UpdateApplicationOnInternetCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {

            ApplicationUpdate.ShowApplicationUpdates();

        }

        public override bool CanExecute(object parameter)
        {
            // The as-cast yields null when CustomerInfo is not a TReCustomerInfo, so CanExecute
            // then throws NullReferenceException.
            return !((TMEPGlobal.GetInstance().CustomerInfo as TReCustomerInfo).PrintOutVersion);
        }
    }
}
