using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace ShowPathUnit
{
    /// <summary>The folder dialog the program's path fields browse with.</summary>
    [TUnitName("ShowPathUnit")]
    public class TShowPath
    {
        /// <summary>
        /// Lets the user pick a folder, starting at Path; true (and the folder in Path) when one
        /// was picked, false (Path as it was) when the dialog was cancelled.
        /// </summary>
        public static bool ShowPathDlgBox(ref string Path, [In] string Caption)
        {
            string Directory = Path;
            if (!FileCtrl.SelectDirectory(Caption, "", ref Directory))
                return false;
            Path = Directory;
            return true;
        }
    }
}
