using CommandQueueUnit;
using NavigationViewInterface;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Wraps a queued command 
    /// </summary>
    public class DelphiSideComand : BaseCommand
    {
        public DelphiSideComand(TQueueCommand cmd )
        {
            this.cmd = cmd;
        }
        TQueueCommand cmd = null;

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            // A null queued command makes Execute do nothing.
            if (cmd != null)
                cmd.Execute();
        }
    }
}
