using System;
using System.Drawing;
using Borland.Vcl;
using FrameTypesUnit;
using ReportTypesUnit;

namespace AlreVia
{
    public partial class TCyveviaReport
    {
        CyveviaRowFrameUnit.TCyveviaRowFrame FNextRowFrame;

        /// <summary>Ends the row as NewRow does; the row frame (as it stands now) is drawn around the row's cells.</summary>
        public void NewRow(TRowSpacing aRowSpacing, CyveviaRowFrameUnit.TCyveviaRowFrame aFrame)
        {
            FNextRowFrame = aFrame == null ? null : aFrame.Clone();
            NewRow(aRowSpacing);
        }

        /// <summary>Ends the row with its frame, then leaves a gap of aDistance points below it.</summary>
        public void NewRow(TRowSpacing aRowSpacing, int aDistance, CyveviaRowFrameUnit.TCyveviaRowFrame aFrame)
        {
            NewRow(aRowSpacing, aFrame);
            if (FPages == null || aDistance <= 0)
                return;
            TRowObj Gap = new TRowObj();
            Gap.Height = aDistance * 25.4 / 72;
            PlaceRow(Gap);
        }

        /// <summary>Ends the row, then leaves a gap of aDistance points below it.</summary>
        public void NewRow(TRowSpacing aRowSpacing, int aDistance)
        {
            NewRow(aRowSpacing, aDistance, null);
        }

        CyveviaRowFrameUnit.TCyveviaRowFrame TakeRowFrame()
        {
            CyveviaRowFrameUnit.TCyveviaRowFrame Result = FNextRowFrame;
            FNextRowFrame = null;
            return Result;
        }

        /// <summary>
        /// Fills the gray backgrounds of the row frame's cells (drawn before the row's texts): each cell from the previous
        /// cell's end to its own (a cell ending at 0 to the right margin), the height of the row.
        /// </summary>
        void DrawRowBackground(TCanvas Canvas, TRowObj Row)
        {
            if (Row.RowFrame == null)
                return;
            double Left = FPageMarginsList.DefaultMargins.Left;
            int Top = (int)Math.Round(Row.Top * FPixelsPerMM);
            int Bottom = (int)Math.Round((Row.Top + Row.Height) * FPixelsPerMM);
            using (Graphics G = Graphics.FromImage(Canvas.FBitmap))
            {
                int X0 = (int)Math.Round(Left * FPixelsPerMM);
                foreach (CyveviaRowFrameUnit.TCyveviaCellFrame Cell in Row.RowFrame.Cells)
                {
                    int X1 = (int)Math.Round((Left + (Cell.EndPosition > 0 ? Cell.EndPosition : GlueToRightMargin())) * FPixelsPerMM);
                    if (Cell.GrayBackground > 0)
                    {
                        int Level = (int)Math.Round(255 * (1 - Math.Min(Cell.GrayBackground, 100) / 100));
                        using (Brush B = new SolidBrush(Color.FromArgb(Level, Level, Level)))
                            G.FillRectangle(B, X0, Top, X1 - X0, Bottom - Top);
                    }
                    X0 = X1;
                }
            }
        }

        /// <summary>Draws the lines of the row's frame: each cell from the previous cell's end to its own, the height of the row.</summary>
        void DrawRowFrame(TCanvas Canvas, TRowObj Row)
        {
            if (Row.RowFrame == null || Row.RowFrame.Columns == 0)
                return;
            double Left = FPageMarginsList.DefaultMargins.Left;
            int Top = (int)Math.Round(Row.Top * FPixelsPerMM);
            int Bottom = (int)Math.Round((Row.Top + Row.Height) * FPixelsPerMM);
            using (Graphics G = Graphics.FromImage(Canvas.FBitmap))
            using (Pen P = new Pen(Color.Black, 1))
            {
                int X0 = (int)Math.Round(Left * FPixelsPerMM);
                foreach (CyveviaRowFrameUnit.TCyveviaCellFrame Cell in Row.RowFrame.Cells)
                {
                    int X1 = (int)Math.Round((Left + Cell.EndPosition) * FPixelsPerMM);
                    if ((Cell.Borders & TBorderSet.bsLeft) != 0) G.DrawLine(P, X0, Top, X0, Bottom);
                    if ((Cell.Borders & TBorderSet.bsTop) != 0) G.DrawLine(P, X0, Top, X1, Top);
                    if ((Cell.Borders & TBorderSet.bsRight) != 0) G.DrawLine(P, X1, Top, X1, Bottom);
                    if ((Cell.Borders & TBorderSet.bsBottom) != 0) G.DrawLine(P, X0, Bottom, X1, Bottom);
                    X0 = X1;
                }
            }
        }
    }
}
