// Stand-in for Borland.Vcl.Units.Windows (part): the mouse cursor's place on the screen, the vertical scroll message and MulDiv.
using System;

namespace Borland.Vcl.Units
{
    public sealed partial class Windows
    {
        public const int WM_VSCROLL = 0x115;

        /// <summary>The mouse cursor's position on the screen.</summary>
        public static bool GetCursorPos(out TPoint Point)
        {
            System.Drawing.Point P = System.Windows.Forms.Cursor.Position;
            Point = new TPoint(P.X, P.Y);
            return true;
        }

        /// <summary>Number * Numerator / Denominator, rounded; -1 when Denominator is 0.</summary>
        public static int MulDiv(int Number, int Numerator, int Denominator)
        {
            if (Denominator == 0)
                return -1;
            return (int)System.Math.Round((long)Number * Numerator / (double)Denominator, MidpointRounding.AwayFromZero);
        }
    }
}
