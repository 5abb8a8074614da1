// Stand-in for Borland.Vcl.Units.Windows: device-context state and file deletion.
using System;
using System.IO;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        /// <summary>The canvases keep no device-context state but their drawing (origin at the top left): the saved level is always 1.</summary>
        public static int SaveDC(IntPtr DC) { return 1; }

        public static bool RestoreDC(IntPtr DC, int SavedDC) { return SavedDC != 0; }

        /// <summary>The canvases draw from their top left; only the origin (0, 0) is theirs.</summary>
        public static bool SetViewportOrgEx(IntPtr DC, int X, int Y, IntPtr Point) { return X == 0 && Y == 0; }

        /// <summary>Deletes the file; false when there was none.</summary>
        public static bool DeleteFile(string FileName)
        {
            if (!File.Exists(FileName))
                return false;
            File.Delete(FileName);
            return true;
        }
    }
}
