using WeltaTix.View;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Opens a new non-modal log window with a new view model each time it runs.
    /// </summary>
    public class ShowLoggWindowCommand : BaseCommand
    {
        public ShowLoggWindowCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            var view = new LoggView();
            view.DataContext = new LoggViewModel();
            // Show does not block, so repeated runs open several independent windows.
            view.Show();
        }
    }
}
