using System.Windows;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Delete all 
    /// </summary>
    class DeleteAllCommand : BaseCommand
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public DeleteAllCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{F009E8E5-4A19-400F-9311-42E8152DEA58}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> DeleteAllCommand");
            Classes.LogFunctionCount.Add("{3E243EB0-DE06-4DD8-AA8C-0F9F6E690AFA}");
            // DeleteAll is called with true. The command adds no confirmation or CanExecute check
            // of its own.
            App.auditApp.DeleteAll(true);
            Classes.Log.Msg("{41DADE5B-FD33-42F4-A76C-7836D2B20D4E}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "DeleteAllCommand =>");
        }

    }
}
