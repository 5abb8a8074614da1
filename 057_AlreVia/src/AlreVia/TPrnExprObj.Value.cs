using Borland.Vcl;
using ReportTypesUnit;

namespace AlreVia
{
    /// <summary>An expression printed on a report row: its value, evaluated when the object is printed, in its format.</summary>
    public partial class TPrnExprObj
    {
        internal CyveviaReportExprEvalUnit.TCyveviaReportExprEval FExpr;
        internal TTabAlignment FTabAlignment;
        internal FormatListUnit.TFormatFieldData FFormatData;
        internal double FTextWidth;
        internal CyveviaFrameUnit.TCyveviaFrame FFrame;

        /// <summary>The expression's value as printed (without a format: as the value's own text; undefined prints nothing).</summary>
        public string Text
        {
            get { return FCyveviaReport.FieldText(FExpr.Evaluate(), FFormatData); }
        }

        public override void Draw(TCanvas aCanvas, ushort aPage, ushort aMaxPage, int ExtAndAscent, int Descent, int MaxTopFrameHeight, int MaxBottomFrameHeight)
        {
            FCyveviaReport.DrawText(aCanvas, Text, FXPos, FFont, FTabAlignment);
        }
    }
}
