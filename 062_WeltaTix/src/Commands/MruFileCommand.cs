using Cyvevia.Storage.Mru;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Opens a file of the recent-files list (the parameter, an MruFile) as the open document.
    /// </summary>
    class MruFileCommand : BaseCommand
    {
        public MruFileCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            MruFile file = parameter as MruFile;
            if (file == null)
                return;
            Log.Msg("{5E2B6C0A-7D14-4F3B-9C2E-1A8D4F6B3E71}", LogNetUnit.TLogLevel.LogInformation, LogNetUnit.TLogType.LogVerbose, "=> MruFileCommand " + file.FileName);
            App.auditApp.ReadAll(System.IO.Path.Combine(file.FilePath, file.FileName));
        }
    }
}
