using System.Windows;
using BasicFunctionsUnit;
using WeltaTix.Classes;
using LogNetUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Updates the work pages through the shared basic functions and is hidden when created. The
    /// two flags are passed through unchanged, and the call is wrapped in entry and exit logging.
    /// </summary>
    class UpdateWorkPageCommand : BaseCommand
    {
        public UpdateWorkPageCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Collapsed;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{F99C5E67-F3A9-4A7B-B85E-9936E449DDC3}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> UpdateWorkPageCommand");
            LogFunctionCount.Add("{3FBB235D-802C-414B-BC98-68CA4DA28C3D}");

            TBasicFunction.UpdateWorkPages(false, true);

            Log.Msg("{3CCC9967-6811-485D-B728-60947F20C950}", TLogLevel.LogInformation, TLogType.LogVerbose, "UpdateWorkPageCommand =>");
        }
    }
}
