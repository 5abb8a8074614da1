using System;
using Borland.Delphi;
using Borland.Vcl;
using ReportTypesUnit;

namespace AlreVia
{
    /// <summary>
    /// A field printed on a report row: the value the report's data provider holds at a Cyvevia address, read when the
    /// field is printed and shown in its format (without a format: as the value's own text; no value prints nothing).
    /// </summary>
    [TUnitName("AlreVia")]
    public abstract partial class TPrnFieldObj : TPrnObj, IDisposable
    {
        internal CyveviaAddressInterfaceUnit.ICyveviaAddress FAddress;
        internal TTabAlignment FTabAlignment;
        internal FormatListUnit.TFormatFieldData FFormatData;
        internal bool FTreatAsLabel;
        internal double FTextWidth;
        internal CyveviaFrameUnit.TCyveviaFrame FFrame;
        internal string FText;

        protected TPrnFieldObj(TCyveviaReport aCyveviaReport, CyveviaAddressInterfaceUnit.ICyveviaAddress aAddress, [Extended] double aXPos,
            string aFont, TTabAlignment aTabAlignment, FormatListUnit.TFormatFieldData aFormatData, bool aTreatAsLabel,
            [Extended] double aTextWidth, CyveviaFrameUnit.TCyveviaFrame aFrame)
            : base(aCyveviaReport, true)
        {
            FAddress = aAddress;
            FXPos = aXPos;
            FFont = aFont;
            FTabAlignment = aTabAlignment;
            FFormatData = aFormatData;
            FTreatAsLabel = aTreatAsLabel;
            FTextWidth = aTextWidth;
            FFrame = aFrame;
            FText = aCyveviaReport.FieldText(aCyveviaReport.FieldValue(aAddress), aFormatData);
        }

        /// <summary>The field's value as printed.</summary>
        public string Text
        {
            get { return FText; }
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

        public override bool Empty()
        {
            return FText.Length == 0;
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

        public override void Draw(TCanvas aCanvas, ushort aPage, ushort aMaxPage, int ExtAndAscent, int Descent, int MaxTopFrameHeight, int MaxBottomFrameHeight)
        {
            FCyveviaReport.DrawText(aCanvas, FText, FXPos, FFont, FTabAlignment);
        }
    }
}
