// Stand-in for Borland.Vcl.Units.Windows: the Win32 calls the units make, done on the VCL stand-in's canvases and a keyboard-state table; there is no Win32 here.
using System;
using System.Drawing;

namespace Borland.Vcl.Units
{
    public sealed class Windows
    {
        public const int MB_OK = 0x0, MB_OKCANCEL = 0x1, MB_YESNOCANCEL = 0x3, MB_YESNO = 0x4;
        public const int MB_ICONERROR = 0x10, MB_ICONQUESTION = 0x20, MB_ICONWARNING = 0x30, MB_ICONINFORMATION = 0x40;
        public const int IDOK = 1, IDCANCEL = 2, IDYES = 6, IDNO = 7;
        public const int DEFAULT_CHARSET = 1;
        public const int ES_MULTILINE = 0x4;
        public const int WS_CLIPCHILDREN = 0x2000000;
        public const uint SRCCOPY = 0xCC0020;

        static readonly byte[] KeyboardState = new byte[256];

        public static bool GetKeyboardState(byte[] KeyState)
        {
            lock (KeyboardState)
                Array.Copy(KeyboardState, KeyState, System.Math.Min(KeyState.Length, 256));
            return true;
        }

        public static bool SetKeyboardState(byte[] KeyState)
        {
            lock (KeyboardState)
                Array.Copy(KeyState, KeyboardState, System.Math.Min(KeyState.Length, 256));
            return true;
        }

        /// <summary>Copies a block between two canvases' bitmaps (SRCCOPY); an unknown device context copies nothing.</summary>
        public static bool BitBlt(IntPtr DestDC, int X, int Y, int Width, int Height, IntPtr SrcDC, int XSrc, int YSrc, uint Rop)
        {
            TCanvas Dest = TCanvas.FromHandle(DestDC);
            TCanvas Src = TCanvas.FromHandle(SrcDC);
            if (Dest == null || Src == null)
                return false;
            using (System.Drawing.Graphics G = System.Drawing.Graphics.FromImage(Dest.FBitmap))
                G.DrawImage(Src.FBitmap, new Rectangle(X, Y, Width, Height), new Rectangle(XSrc, YSrc, Width, Height), GraphicsUnit.Pixel);
            return true;
        }

        public static IntPtr GetDC(IntPtr Wnd) { return new TCanvas().Handle; }

        public static int ReleaseDC(IntPtr Wnd, IntPtr DC)
        {
            TCanvas C = TCanvas.FromHandle(DC);
            if (C != null)
                C.Free();
            return 1;
        }

        public static IntPtr SelectObject(IntPtr DC, IntPtr Obj) { return IntPtr.Zero; }

        /// <summary>The canvases keep the MM_TEXT mapping (one logical unit is one pixel), in which Windows ignores window and viewport extents.</summary>
        public static bool SetWindowExtEx(IntPtr DC, int XExtent, int YExtent, IntPtr Size) { return true; }

        public static bool SetViewportExtEx(IntPtr DC, int XExtent, int YExtent, IntPtr Size) { return true; }

        /// <summary>Text metrics of the default 8-point font at 96 pixels per inch.</summary>
        public static bool GetTextMetrics(IntPtr DC, out tagTEXTMETRIC TM)
        {
            TM = new tagTEXTMETRIC();
            TM.tmHeight = 13;
            TM.tmAscent = 11;
            TM.tmDescent = 2;
            TM.tmAveCharWidth = 5;
            TM.tmMaxCharWidth = 13;
            return true;
        }

        /// <summary>SM_CXBORDER (5), SM_CYBORDER (6) and the like: the standard one-pixel frame.</summary>
        public static int GetSystemMetrics(int Index) { return Index == 5 || Index == 6 ? 1 : 0; }

        public static IntPtr LoadIcon(IntPtr Instance, int IconName) { return new IntPtr(IconName); }

        public static IntPtr SendMessage(IntPtr Wnd, uint Msg, IntPtr WParam, IntPtr LParam) { return IntPtr.Zero; }

        public static bool MessageBeep(uint Type) { return true; }

        public static IntPtr GetSystemMenu(IntPtr Wnd, bool Revert) { return Wnd; }

        public static bool EnableMenuItem(IntPtr Menu, uint IDEnableItem, uint Enable) { return true; }
    }
}

namespace Borland.Vcl
{
    public struct tagTEXTMETRIC
    {
        public int tmHeight, tmAscent, tmDescent, tmInternalLeading, tmExternalLeading, tmAveCharWidth, tmMaxCharWidth, tmWeight;
    }
}
