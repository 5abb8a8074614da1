/*
 * Opens the help system on its "News" topic; the menu entry is visible from construction.
 */
using System.Windows;
using HelpSystemUnit;

namespace WeltaTix.Commands
{
    class NewsCommand : BaseCommand
    {
        public NewsCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
        }

        public override void Execute(object parameter)
        {
            THelpSystem.ShowHelp("News");
        }
    }
}
