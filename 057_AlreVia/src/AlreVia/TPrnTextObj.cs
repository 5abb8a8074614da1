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
        internal TTabAlignment FTabAlignment;
        internal bool FTreatAsLabel;
        internal double FTextWidth;
        internal CyveviaFrameUnit.TCyveviaFrame FFrame;
        internal bool FExportAsValue;
        public TTextObjType FTextObjType;
        /// <summary>The value as the export methods write it (a number in invariant form; empty for plain text).</summary>
        public string FUnformatedValueStr;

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
            FUnformatedValueStr = aExportValue;
        }

        public string Text
        {
            get { return FText; }
        }

        /// <summary>The alias of the report font the text is printed in.</summary>
        public string Font
        {
            get { return FFont; }
        }

        public TTabAlignment TabAlignment
        {
            get { return FTabAlignment; }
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
