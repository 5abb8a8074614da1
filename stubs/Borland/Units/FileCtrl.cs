// Stand-in for the Borland.Vcl.Units.FileCtrl unit: the folder dialog (SelectDirectory); no one picks a folder here, so it answers false and leaves the folder as it was.
namespace Borland.Vcl.Units
{
    public sealed class FileCtrl
    {
        public static bool SelectDirectory(string Caption, string Root, ref string Directory)
        {
            return false;
        }
    }
}
