// Stand-in for Borland.Vcl.Units.Windows (part): text in a rectangle on a device context of the VCL stand-in's canvases, and rectangle insets.
using System;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const uint DT_WORDBREAK = 0x10;
        public const uint DT_CALCRECT = 0x400;

        /// <summary>Draws (or with DT_CALCRECT measures) the text in the rectangle of the canvas whose handle DC is; the text's height, 0 for an unknown DC.</summary>
        public static int DrawText(IntPtr DC, string Text, int Count, ref TRect Rect, uint Format)
        {
            TCanvas Canvas = TCanvas.FromHandle(DC);
            if (Canvas == null)
                return 0;
            string S = Count < 0 || Text == null || Count >= Text.Length ? Text : Text.Substring(0, Count);
            TTextFormat F = ((Format & DT_WORDBREAK) != 0 ? TTextFormat.tfWordBreak : 0) | ((Format & DT_CALCRECT) != 0 ? TTextFormat.tfCalcRect : 0);
            TRect R = Rect;
            Canvas.TextRect(ref R, ref S, F | TTextFormat.tfCalcRect);
            if ((Format & DT_CALCRECT) != 0)
                Rect = R;
            else
                Canvas.TextRect(ref Rect, ref S, F);
            return R.Bottom - R.Top;
        }

        public static bool InflateRect(ref TRect Rect, int DX, int DY)
        {
            Rect.Left -= DX;
            Rect.Top -= DY;
            Rect.Right += DX;
            Rect.Bottom += DY;
            return true;
        }
    }
}
