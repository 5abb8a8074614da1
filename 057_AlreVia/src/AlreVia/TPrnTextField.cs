using System;
using Borland.Delphi;
using ReportTypesUnit;

namespace AlreVia
{
    /// <summary>A text field: the data provider's value at the address printed as its text (the print units' TextFieldPrint).</summary>
    [TUnitName("AlreVia")]
    public class TPrnTextField : TPrnFieldObj
    {
        public TPrnTextField(TCyveviaReport aCyveviaReport, CyveviaAddressInterfaceUnit.ICyveviaAddress aAddress, [Extended] double aXPos,
            string aFont, TTabAlignment aTabAlignment, bool aTreatAsLabel, [Extended] double aTextWidth, CyveviaFrameUnit.TCyveviaFrame aFrame)
            : base(aCyveviaReport, aAddress, aXPos, aFont, aTabAlignment, null, aTreatAsLabel, aTextWidth, aFrame)
        {
        }

        public override void Play(TCyveviaReport Page)
        {
            Page.TextFieldPrint(FAddress, FXPos, FFont, FTabAlignment, FTreatAsLabel, FTextWidth, FFrame);
        }
    }
}
