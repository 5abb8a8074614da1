// Stand-in for Borland.Vcl.Units.Windows' GDI object calls (bitmaps, device contexts, brushes) that the endless grid makes to build its tree-line brush; there is no GDI here, so they make no object and do nothing.
using System;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public static IntPtr CreateBitmap(int Width, int Height, uint Planes, uint BitCount, IntPtr Bits) { return IntPtr.Zero; }

        public static IntPtr CreateCompatibleDC(IntPtr DC) { return IntPtr.Zero; }

        public static int FillRect(IntPtr DC, ref TRect Rect, IntPtr Brush) { return 1; }

        public static IntPtr GetStockObject(int Index) { return IntPtr.Zero; }

        public static uint SetPixel(IntPtr DC, int X, int Y, uint Color) { return Color; }

        public static bool DeleteDC(IntPtr DC) { return true; }

        public static IntPtr CreatePatternBrush(IntPtr Bitmap) { return IntPtr.Zero; }

        public static bool DeleteObject(IntPtr Obj) { return true; }
    }
}
