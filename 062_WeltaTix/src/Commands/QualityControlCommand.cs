/*
 * Opens a quality-control PDF whose path is fixed when the command is constructed. It is hidden
 * when created and delegates the opening to the shared StartPdfReader helper of the base command.
 */
using System.Windows;
using WeltaTix.Classes;
using LogNetUnit;

namespace WeltaTix.Commands
{
    class QualityControlCommand : BaseCommand
    {
        string _filePath = "";
        public QualityControlCommand(string commandDescription, string filePath)
        {
            _filePath = filePath;
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Collapsed;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{B9797E5E-B9C4-4236-8D2E-0B55B990464B}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> QualityControlCommand");
            LogFunctionCount.Add("{0A79AB42-E693-4FB6-8453-386D66DA10D1}");

            BaseCommand.StartPdfReader(_filePath);

            Log.Msg("{90F7996E-0454-4B6C-BD53-304F982D9708}", TLogLevel.LogInformation, TLogType.LogVerbose, "QualityControlCommand =>");
        }
    }
}
