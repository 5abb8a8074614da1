using System.IO;

namespace CyveviaSystemUtils
{
    public partial class TFileUtils
    {
        /// <summary>
        /// The first fixed (not removable, not network) disk of the machine that is ready, without its trailing backslash
        /// ("C:"); a system without drive letters gives its root ("/"). Empty when there is none.
        /// </summary>
        public static string FirstFixedDisk()
        {
            foreach (DriveInfo Drive in DriveInfo.GetDrives())
                if (Drive.DriveType == DriveType.Fixed && Drive.IsReady)
                    return Drive.Name.Length > 1 ? Drive.Name.TrimEnd('\\') : Drive.Name;
            return "";
        }
    }
}
