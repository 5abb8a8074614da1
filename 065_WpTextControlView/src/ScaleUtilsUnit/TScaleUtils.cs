using System;
using System.Runtime.InteropServices;
using Borland.Vcl;

namespace ScaleUtilsUnit
{
    /// <summary>
    /// The kinds of DPI a monitor reports (shcore's MONITOR_DPI_TYPE).
    /// </summary>
    public enum TMonitorDpiTypeEnum
    {
        MdtEffectiveDpi = 0,
        MdtAngularDpi = 1,
        MdtRawDpi = 2
    }

    /// <summary>
    /// Screen scaling: the monitor at a point and its DPI, from Windows.
    /// </summary>
    public static class TScaleUtils
    {
        [StructLayout(LayoutKind.Sequential)]
        struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll", EntryPoint = "MonitorFromPoint")]
        static extern IntPtr MonitorFromPointNative(POINT pt, uint dwFlags);

        [DllImport("shcore.dll", EntryPoint = "GetDpiForMonitor")]
        static extern IntPtr GetDpiForMonitorNative(IntPtr hmonitor, TMonitorDpiTypeEnum dpiType, out uint dpiX, out uint dpiY);

        /// <summary>
        /// The monitor holding the point; Flags as MonitorFromPoint's (1: the primary monitor when none holds it).
        /// </summary>
        public static IntPtr MonitorFromPoint(TPoint Point, uint Flags)
        {
            return MonitorFromPointNative(new POINT { X = Point.X, Y = Point.Y }, Flags);
        }

        /// <summary>
        /// The monitor's DPI of the kind asked; the result is the HRESULT (zero when the DPI was read).
        /// </summary>
        public static IntPtr GetDpiForMonitor(IntPtr Monitor, TMonitorDpiTypeEnum DpiType, ref uint DpiX, ref uint DpiY)
        {
            uint x, y;
            IntPtr result = GetDpiForMonitorNative(Monitor, DpiType, out x, out y);
            if (result == IntPtr.Zero)
            {
                DpiX = x;
                DpiY = y;
            }
            return result;
        }
    }
}
