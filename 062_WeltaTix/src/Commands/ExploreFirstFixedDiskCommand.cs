using ExecuteExternalUnit;
using CyveviaSystemUtils;
using System.Windows;
using WeltaTix.Properties;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Explore the first fixed disk 
    /// </summary>
    class ExploreFirstFixedDiskCommand : BaseCommand
    {
        private string fixedDisk;
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public ExploreFirstFixedDiskCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            // The disk is resolved once, in the constructor. Execute and Caption use that same
            // value for the life of the command.
            fixedDisk = TFileUtils.FirstFixedDisk();
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            Classes.Log.Msg("{52203EEC-2A57-408E-B372-457686917244}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> ExploreFirstFixedDiskCommand");
            Classes.LogFunctionCount.Add("{346161D0-EF19-479D-84E4-9E0A8B828700}");
            TExecuteExternal.ExploreFolder(fixedDisk, false, false);
            Classes.Log.Msg("{FDF42BFB-7B15-4C00-95F0-3E6A6587A9D9}", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "ExploreFirstFixedDiskCommand =>");
        }

        public string Caption
        {
            get
            {
                string retStr = Resources.Menu_Show_The_Folder_X;
                // Replaces the "?:\" placeholder in the resource text with the disk. For example,
                // with fixedDisk "C:" the placeholder becomes "C:\".
                return retStr.Replace("?:\\", fixedDisk + "\\");
            }
        }
    }
}
