using System;
using Borland.Delphi;
using ReportTypesUnit;

namespace AlreVia
{
    public partial class TCyveviaReport
    {
        /// <summary>TextPrint with the text's width (-1: its own), the frame it stands in and whether it is a label (not a value) for the export (as plain TextPrint: a label).</summary>
        public void TextPrint(string aText, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment, [Extended] double aTextWidth, CyveviaFrameUnit.TCyveviaFrame aFrame, bool aTreatAsLabel = true)
        {
            AddObject(new TPrnTextObj(this, aText, aXPos, aFont, aTabAlignment, aTreatAsLabel, aTextWidth, aFrame, false, TTextObjType.ttString, ""));
        }

        /// <summary>NumberPrint in the frame it stands in; aTreatAsLabel exports the number as a label instead of a value.</summary>
        public void NumberPrint([Extended] double aValue, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment, FormatListUnit.TFormatFieldData aFormatData, CyveviaFrameUnit.TCyveviaFrame aFrame, bool aTreatAsLabel = false)
        {
            string Text = aFormatData != null ? aFormatData.FormatValue(aValue) : aValue.ToString();
            AddObject(new TPrnTextObj(this, Text, aXPos, aFont, aTabAlignment, aTreatAsLabel, -1.0, aFrame, !aTreatAsLabel, TTextObjType.ttFloat, aValue.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
