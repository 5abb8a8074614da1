using System.Windows;
using WeltaTix.Classes;
using LogNetUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Opens a standards PDF whose path is fixed at construction. Execute hands that path to the
    /// base command's StartPdfReader helper between entry and exit logging, and the entry is also
    /// counted.
    /// </summary>
    class ShowIntStandardsCommand : BaseCommand
    {
        /// <summary>
        /// readonly, so the path given to the constructor cannot change afterwards.
        /// </summary>
        readonly string _filePath = "";
        public ShowIntStandardsCommand(string commandDescription, string filePath)
        {
            _filePath = filePath;
            this.CommandDesecription = commandDescription;
            this.Visibility = Visibility.Visible;
            this.Visibility = Visibility.Collapsed;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{857D09B3-F94A-4FA3-B0DB-76DE4C1FA50A}", TLogLevel.LogInformation, TLogType.LogVerbose, "=> ShowIntStandardsCommand");
            LogFunctionCount.Add("{04CD9F18-7813-4E81-BD1C-3334D86C7B4E}");

            BaseCommand.StartPdfReader(_filePath);

            Log.Msg("{94249735-7E23-4EAC-86DF-8DD4CF703B6E}", TLogLevel.LogInformation, TLogType.LogVerbose, "ShowIntStandardsCommand =>");
        }
    }
}
