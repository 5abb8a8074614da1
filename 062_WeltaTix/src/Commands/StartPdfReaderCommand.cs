using System.Windows;
using WeltaTix.Classes;
using LogNetUnit;


namespace WeltaTix.Commands
{
    /// <summary>
    /// Opens the PDF at the path given at construction through the base command's StartPdfReader
    /// helper. It is the general form of the PDF commands, with visibility left at the base
    /// default.
    /// </summary>
    class StartPdfReaderCommand : BaseCommand
    {
        string _filePath = "";
        public StartPdfReaderCommand(string commandDescription, string filePath)
        {
            _filePath = filePath;
            this.CommandDesecription = commandDescription;            
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{44B87EDA-B0CA-4FC3-9F45-54F122115856}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> StartPdfReaderCommand");
            LogFunctionCount.Add("{BBA6552F-E236-405C-A950-A9B92B663264}");

            BaseCommand.StartPdfReader(_filePath);

            Log.Msg("{279651A4-808B-4BF8-91FD-39F596C8827C}", TLogLevel.LogInformation, TLogType.LogVerbose, "StartPdfReaderCommand =>");
        }
    }
}
