// Stand-in for Borland.Vcl.Units.Windows (part): GetTickCount and GetLastError, from the runtime.
using System;
using System.Runtime.InteropServices;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        /// <summary>Milliseconds since the system started (wraps around as the Win32 call does).</summary>
        public static uint GetTickCount()
        {
            return unchecked((uint)Environment.TickCount);
        }

        public static uint GetLastError()
        {
            return unchecked((uint)Marshal.GetLastWin32Error());
        }
    }
}
