// Stand-in for the file routines of Borland.Vcl.Units.Windows (kernel32 CopyFile) that the units call.
using System.IO;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        /// <summary>Copies a file; with bFailIfExists an existing target is kept and false returned.</summary>
        public static bool CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists)
        {
            try
            {
                File.Copy(lpExistingFileName, lpNewFileName, !bFailIfExists);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
