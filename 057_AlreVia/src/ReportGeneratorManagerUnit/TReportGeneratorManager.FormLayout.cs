using System;
using Borland.Vcl;
using ReportCommonUnit;

namespace ReportGeneratorManagerUnit
{
    /// <summary>The manager's form layout handler (the page layer factories and archives the layers read through) and its text drawing for the layers.</summary>
    public partial class TReportGeneratorManager
    {
        FormLayoutUnit.TFormLayoutHandler FFormLayoutHandler;

        public FormLayoutUnit.TFormLayoutHandler FormLayoutHandler
        {
            get
            {
                if (FFormLayoutHandler == null)
                    FFormLayoutHandler = new FormLayoutUnit.TFormLayoutHandler(this);
                return FFormLayoutHandler;
            }
        }

        /// <summary>
        /// Draws the text in the font on the canvas, whose units are pixels at Dpi: from (Left, Top + AddToTop), aligned in
        /// Width.
        /// </summary>
        public void DrawText(int Left, int Top, int Width, int AddToTop, TFontItem Font, TAlignment Alignment, TCanvas Canvas, int Dpi, string Text)
        {
            if (string.IsNullOrEmpty(Text))
                return;
            Canvas.Font.Size = Math.Max(1, (int)Math.Round(Font.Size * Dpi / 96.0));
            Canvas.Font.Style = Font.Style;
            int X = Left;
            if (Alignment == TAlignment.taRightJustify)
                X = Left + Width - Canvas.TextWidth(Text);
            else if (Alignment == TAlignment.taCenter)
                X = Left + (Width - Canvas.TextWidth(Text)) / 2;
            Canvas.TextOut(X, Top + AddToTop, Text);
        }
    }
}
