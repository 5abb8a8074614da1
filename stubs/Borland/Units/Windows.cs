// Stand-in for Borland.Vcl.Units.Windows: the Win32 calls the units make, done on the VCL stand-in's canvases and a keyboard-state table; there is no Win32 here, so the other calls do nothing.
using System;
using System.Drawing;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int ES_MULTILINE = 0x4;
        public const int WS_CLIPCHILDREN = 0x2000000;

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

        /// <summary>Text metrics of the default 8-point font at 96 pixels per inch (13 pixels high).</summary>
        public static bool GetTextMetrics(IntPtr DC, out tagTEXTMETRIC TM)
        {
            TM = new tagTEXTMETRIC();
            TM.tmHeight = 13;
            return true;
        }

        public const int SM_CXVSCROLL = 2;

        /// <summary>SM_CXBORDER (5), SM_CYBORDER (6) and the like: the standard one-pixel frame; SM_CXVSCROLL the standard vertical scroll bar (17 pixels).</summary>
        public static int GetSystemMetrics(int Index) { return Index == 5 || Index == 6 ? 1 : Index == SM_CXVSCROLL ? 17 : 0; }

        public static IntPtr SendMessage(IntPtr Wnd, uint Msg, IntPtr WParam, IntPtr LParam) { return IntPtr.Zero; }

        public static bool MessageBeep(uint Type) { return true; }
    }
}

namespace Borland.Vcl
{
    public struct tagTEXTMETRIC
    {
        public int tmHeight;
        public int tmExternalLeading;
    }
}
