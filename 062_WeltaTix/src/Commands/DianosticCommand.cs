using System;
using System.Runtime.InteropServices;
using System.Windows;
using ExecuteExternalUnit;
using LogNetUnit;

namespace WeltaTix.Commands
{
    /// <summary>
    /// Diagnostic command (hidden, disabled) 
    /// </summary>
    class DianosticCommand : BaseCommand
    {

        /// <summary>
        /// Shell32 entry point that resolves a known folder path from its folder id. The path is
        /// returned through ppszPath.
        /// </summary>
        [DllImport("Shell32.dll")]
        private static extern int SHGetKnownFolderPath(
            [MarshalAs(UnmanagedType.LPStruct)]Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath); // API call

        /// <summary>
        /// Bit values for the dwFlags argument of SHGetKnownFolderPath. They can be combined with
        /// bitwise or.
        /// </summary>
        private enum KnownFolderFlags : uint
        {
            SimpleIDList = 0x00000100,
            NotParentRelative = 0x00000200,
            DefaultPath = 0x00000400,
            Init = 0x00000800,
            NoAlias = 0x00001000,
            DontUnexpand = 0x00002000,
            DontVerify = 0x00004000,
            Create = 0x00008000,
            NoAppcontainerRedirection = 0x00010000,
            AliasOnly = 0x80000000
        }


        [Flags]
        private enum KnownFolder
        {
            /// <summary>
            /// The order of these members must match _knownFolderGuids, because the two are
            /// described as paired by position.
            /// </summary>
            Contacts,
            Desktop,
            Documents,
            Downloads,
            Favorites,
            Links,
            Music,
            Pictures,
            SavedGames,
            SavedSearches,
            Videos
        }

        //An array of <see cref="Guid"/> representations of the known folder path IDs in the same order as <see cref="KnownFolder"/>
        private static string[] _knownFolderGuids = new string[] {
      "{56784854-C6CB-462B-8169-88E350ACB882}", // Contacts    
      "{B4BFCC3A-DB2C-424C-B029-7FE99A87C641}", // Desktop
      "{FDD39AD0-238F-46AF-ADB4-6C85480369C7}", // Documents
      "{374DE290-123F-4565-9164-39C4925E467B}", // Downloads
      "{1777F761-68AD-4D8A-87BD-30B759FA33DD}", // Favorites
      "{BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968}", // Links
      "{4BD8D571-6D19-48D3-BE97-422220080E43}", // Music
      "{33E28130-4E1E-4676-835A-98395C3BC3BB}", // Pictures
      "{4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4}", // SavedGames
      "{7D1D3A04-DEBB-4115-95CF-2F29DA2920DA}", // SavedSearches
      "{18989B1D-99B5-455B-841C-AB7C74E4DDFC}"  // Videos
      };


        /// <summary>
        /// Returns an empty string for every folder, flag and user combination.
        /// </summary>
        private static string GetPath(KnownFolder knownFolder, KnownFolderFlags flags, bool defaultUser)
        {
            return "";
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="commandDescription"></param>
        public DianosticCommand(string commandDescription)
        {
            this.CommandDesecription = commandDescription;
            // Collapsed here and CanExecute always returns false, so the command is both hidden
            // and disabled.
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// This method will be called to execute the command related action.
        /// </summary>
        /// <param name="parameter">The  parameter will be the same as the CommandParameter set in the XAML. (can be null)</param>
        public override void Execute(object parameter)
        {
            // Execute only writes entry and exit log lines, and both use an empty log id.
            Classes.Log.Msg("", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "=> DianosticCommand");

            Classes.Log.Msg("", LogNetUnit.TLogLevel.Level0, LogNetUnit.TLogType.Normal, "DianosticCommand =>");
        }

        public override bool CanExecute(object parameter)
        {
            return false;
        }
    }
}
