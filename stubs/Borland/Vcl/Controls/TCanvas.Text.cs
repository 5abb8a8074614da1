// Stand-in for Borland.Vcl's TCanvas (part): text in a rectangle word-wrapped or measured, and lines drawn with the pen.
using System;
using System.Drawing;

namespace Borland.Vcl
{
    /// <summary>How TCanvas.TextRect places text (a set): wrapped at words, or only measured (the rectangle takes the text's height).</summary>
    [Flags]
    public enum TTextFormat
    {
        tfWordBreak = 1,
        tfCalcRect = 2
    }

    public partial class TCanvas
    {
        TPoint FPenPos;

        /// <summary>Writes the text in the rectangle (wrapped with tfWordBreak); with tfCalcRect only measures it: Rect.Bottom becomes the text's bottom.</summary>
        public void TextRect(ref TRect Rect, ref string Text, TTextFormat Format)
        {
            using (Graphics G = Graphics.FromImage(FBitmap))
            using (Font F = MakeFont())
            {
                int Width = Math.Max(1, Rect.Right - Rect.Left);
                SizeF Size = (Format & TTextFormat.tfWordBreak) != 0 ? G.MeasureString(Text ?? "", F, Width) : G.MeasureString(Text ?? "", F);
                if ((Format & TTextFormat.tfCalcRect) != 0)
                {
                    Rect.Bottom = Rect.Top + (int)Math.Ceiling(Size.Height);
                    return;
                }
                using (SolidBrush B = new SolidBrush(Color.Black))
                    G.DrawString(Text ?? "", F, B, new RectangleF(Rect.Left, Rect.Top, Width, Math.Max(1, Rect.Bottom - Rect.Top)));
            }
        }

        public void MoveTo(int X, int Y)
        {
            FPenPos = new TPoint(X, Y);
        }

        public void LineTo(int X, int Y)
        {
            using (Graphics G = Graphics.FromImage(FBitmap))
                G.DrawLine(Pens.Black, FPenPos.X, FPenPos.Y, X, Y);
            FPenPos = new TPoint(X, Y);
        }
    }
}
