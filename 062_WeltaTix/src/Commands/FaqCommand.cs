using ExecuteExternalUnit;
using LogNetUnit;
using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// FAQ command (hidden, no action) 
    /// </summary>
    class FaqCommand : BaseCommand
    {
        private string _filePath = "";

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public FaqCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            // Hidden from the UI. Execute only logs entry and exit with empty ids, and _filePath
            // is never assigned after it is initialised.
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> FaqCommand");

            Classes.Log.Msg("", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "FaqCommand =>");
        }
    }
}
