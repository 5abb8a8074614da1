using System;
using Borland.Delphi;
using CyveviaAddressInterfaceUnit;
using CyveviaFrameUnit;
using FormatListUnit;
using ReportTypesUnit;

namespace AlreVia
{
    /// <summary>The report's field printing: values its data provider holds at Cyvevia addresses.</summary>
    public partial class TCyveviaReport
    {
        public void TextFieldPrint(ICyveviaAddress aAddress, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment,
            bool aTreatAsLabel, [Extended] double aTextWidth = -1, TCyveviaFrame aFrame = null)
        {
            AddObject(new TPrnTextField(this, aAddress, aXPos, aFont, aTabAlignment, aTreatAsLabel, aTextWidth, aFrame));
        }

        public void NumberFieldPrint(ICyveviaAddress aAddress, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment,
            TFormatFloat aFormatData, bool aTreatAsLabel, TCyveviaFrame aFrame)
        {
            AddObject(new TPrnNumberField(this, aAddress, aXPos, aFont, aTabAlignment, aFormatData, aTreatAsLabel, aFrame));
        }

        public void BooleanFieldAddrPrint(ICyveviaAddress aAddress, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment,
            TFormatBoolean aFormatData, bool aTreatAsLabel, TCyveviaFrame aFrame)
        {
            AddObject(new TPrnBooleanField(this, aAddress, aXPos, aFont, aTabAlignment, aFormatData, aTreatAsLabel, aFrame));
        }

        public void DateTimeFieldPrint(ICyveviaAddress aAddress, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment,
            TFormatDateTime aFormatData, bool aTreatAsLabel, TCyveviaFrame aFrame)
        {
            AddObject(new TPrnDateTimeField(this, aAddress, aXPos, aFont, aTabAlignment, aFormatData, aTreatAsLabel, aFrame));
        }

        /// <summary>Prints the expression's value (evaluated when the page is drawn) in the format; the object frees the expression and the frame.</summary>
        public void ExprPrint(CyveviaReportExprEvalUnit.TCyveviaReportExprEval aExpr, [Extended] double aXPos, string aFont, TTabAlignment aTabAlignment,
            TFormatFieldData aFormatData, [Extended] double aTextWidth, TCyveviaFrame aFrame)
        {
            AddObject(new TPrnExprObj(this, aExpr, aXPos, aFont, aTabAlignment, aFormatData, aTextWidth, aFrame));
        }

        /// <summary>The value the data provider holds at the address (nil without a provider or value).</summary>
        internal object FieldValue(ICyveviaAddress aAddress)
        {
            if (FDataProvider == null || aAddress == null)
                return null;
            return FDataProvider.GetValue(aAddress);
        }

        /// <summary>The value as printed: in the format, else as its own text; no value gives an empty text.</summary>
        internal string FieldText(object aValue, TFormatFieldData aFormatData)
        {
            if (aValue == null || aValue is DBNull)
                return "";
            return aFormatData != null ? aFormatData.FormatValue(aValue) : Convert.ToString(aValue);
        }
    }
}
