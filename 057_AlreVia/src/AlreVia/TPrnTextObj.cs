using System;
using Borland.Delphi;
using Borland.Vcl;
using ReportTypesUnit;

namespace AlreVia
{
    /// <summary>
    /// A text printed at an x position (millimetres from the left margin), in a report font, aligned to the
    /// position as its tab alignment says.
    /// </summary>
    [TUnitName("AlreVia")]
    public partial class TPrnTextObj : TPrnObj, IDisposable
    {
        internal string FText;
        internal double FXPos;
        internal string FFont;
        internal TTabAlignment FTabAlignment;
        internal bool FTreatAsLabel;
        internal double FTextWidth;
        internal CyveviaFrameUnit.TCyveviaFrame FFrame;
        internal bool FExportAsValue;
        internal TTextObjType FTextObjType;
        internal string FExportValue;

        public TPrnTextObj(TCyveviaReport aCyveviaReport, string aText, [Extended] double aXPos, string aFont,
            TTabAlignment aTabAlignment, bool aTreatAsLabel, [Extended] double aTextWidth, CyveviaFrameUnit.TCyveviaFrame aFrame,
            bool aExportAsValue, TTextObjType aTextObjType, string aExportValue)
            : base(aCyveviaReport, false)
        {
            FText = aText ?? "";
            FXPos = aXPos;
            FFont = aFont;
            FTabAlignment = aTabAlignment;
            FTreatAsLabel = aTreatAsLabel;
            FTextWidth = aTextWidth;
            FFrame = aFrame;
            FExportAsValue = aExportAsValue;
            FTextObjType = aTextObjType;
            FExportValue = aExportValue;
        }

        public string Text
        {
            get { return FText; }
        }

        public double XPos
        {
            get { return FXPos; }
        }

        public TTabAlignment TabAlignment
        {
            get { return FTabAlignment; }
        }

        public TTextObjType TextObjType
        {
            get { return FTextObjType; }
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FFrame != null)
                    FFrame.Free();
                Disposed_ = true;
            }
        }

        public override void Play(TCyveviaReport Page)
        {
            Page.TextPrint(FText, FXPos, FFont, FTabAlignment);
        }

        public override bool Empty()
        {
            return FTextObjType != TTextObjType.totPageNo && FText.Length == 0;
        }

        public override bool GetFont(ref string aFontId)
        {
            aFontId = FFont;
            return true;
        }

        public override CyveviaFrameUnit.TCyveviaFrame GetFrame()
        {
            return FFrame;
        }

        /// <summary>Draws the text on the row the report is rendering, in its font scaled to the canvas.</summary>
        public override void Draw(TCanvas aCanvas, ushort aPage, ushort aMaxPage, int ExtAndAscent, int Descent, int MaxTopFrameHeight, int MaxBottomFrameHeight)
        {
            FCyveviaReport.DrawText(aCanvas, FText, FXPos, FFont, FTabAlignment);
        }
    }
}
