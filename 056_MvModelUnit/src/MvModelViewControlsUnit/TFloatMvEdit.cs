/*
 * Shows a float model's value as text with FDecimals decimals, and writes typed text back after
 * parsing it and rounding it to the same number of decimals. Format builds the number format from
 * the current culture, using SysUtils.DecimalSeparator as the decimal separator. ValueText serves
 * two purposes: it produces the displayed text, and SetValueToModel uses it to recognise text the
 * user has not changed. The Value getter first writes any typed text when the box has focus.
 */
using System.ComponentModel;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl.Units;
using MvModelUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>An edit box bound to a float model (TFloatMd), shown with Decimals decimals.</summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TFloatMvEdit : TNumMvEdit
    {
        /// <summary>
        /// A value of 0 makes AllowDecimals false, so the decimal separator can no longer be typed.
        /// </summary>
        internal int FDecimals = 2;

        public TFloatMvEdit(Component AOwner) : base(AOwner)
        {
        }

        public int Decimals
        {
            get { return FDecimals; }
            // The box is refreshed only when it lacks focus, so text the user is typing is not
            // overwritten.
            set { FDecimals = value; if (!Focused()) GetValueFromModel(); }
        }

        public double Value
        {
            get
            {
                // While the box has focus, the typed text is written first, so Value matches what
                // is on screen.
                if (Focused())
                    SetValueToModel();
                TFloatMd m = GetModel() as TFloatMd;
                return m != null ? m.Value : 0;
            }
        }

        protected internal override bool AllowDecimals() { return FDecimals > 0; }

        static NumberFormatInfo Format()
        {
            // The format is cloned because the current culture's format may be read-only, and
            // setting the separator on it would then fail.
            NumberFormatInfo F = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
            F.NumberDecimalSeparator = SysUtils.DecimalSeparator.ToString();
            return F;
        }

        string ValueText(double Value, bool ThousandSep)
        {
            // For example, 1234.5 with 2 decimals gives "1,234.50" with "N2" or "1234.50" with
            // "F2", when the group separator is a comma.
            return Value == 0 && !FShowZero ? "" : Value.ToString((ThousandSep ? "N" : "F") + FDecimals, Format());
        }

        protected internal override void GetValueFromModel()
        {
            TFloatMd m = GetModel() as TFloatMd;
            Text = m == null ? "" : ValueText(m.Value, FThousandSep);
        }

        /// <summary>
        /// Empty text is stored as 0; text that is no number puts the model's value back. Text that
        /// still shows the model's value is not written, so the model keeps its own decimals.
        /// </summary>
        protected internal override void SetValueToModel()
        {
            TMd m = GetModel();
            if (m == null)
                return;
            if (!(m is TFloatMd))
            {
                WrongModelType();
                return;
            }
            // Both the grouped and the ungrouped forms are checked, since DoEnter shows the
            // ungrouped one. Writing unchanged text would round the model, for example 1.2345
            // shown as "1.23" would become 1.23.
            if (Text == ValueText((m as TFloatMd).Value, FThousandSep) || Text == ValueText((m as TFloatMd).Value, false))
                return;
            NumberFormatInfo F = Format();
            string s = SysUtils.Trim(Text);
            // If the group separator is the same as the decimal separator, removing it would also
            // remove the decimal point.
            if (F.NumberGroupSeparator != F.NumberDecimalSeparator)
                s = s.Replace(F.NumberGroupSeparator, "");
            double v;
            if (s.Length == 0)
                v = 0;
            else if (!double.TryParse(s, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, F, out v))
            {
                // Text that does not parse is replaced by the model's current value, and the model
                // is left unchanged.
                GetValueFromModel();
                return;
            }
            (m as TFloatMd).Value = System.Math.Round(v, FDecimals);
        }
    }
}
