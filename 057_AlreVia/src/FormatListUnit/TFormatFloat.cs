using System;
using System.Globalization;
using System.Text;
using Borland.Delphi;
using CyveviaFormattingUnit;

namespace FormatListUnit
{
    /// <summary>
    /// Number format: at least MinDec and at most MaxDec decimals (the value rounded to MaxDec; zeros beyond
    /// MinDec dropped), the thousands grouped as ShowThousandOptions says.
    /// </summary>
    [TUnitName("FormatListUnit")]
    public partial class TFormatFloat : TFormatFieldData
    {
        public short MaxDec;
        public short MinDec;
        public TShowThousandOptions ShowThousandOptions;
        /// <summary>szNo (Hide): zero (as rounded to MaxDec) prints as nothing.</summary>
        public TShowZero ShowZero;
        /// <summary>A separator of the thousands' own (the callers set it empty: the options' separator).</summary>
        public string ShowThousandCustom = "";
        /// <summary>The number prints with its sign turned.</summary>
        public bool ChangeSign;
        public TDecimalSeparator DecSeparator;

        public TFormatFloat(string aId) : base(aId)
        {
        }

        public override string FormatValue(object Value)
        {
            if (Value is double || Value is float || Value is decimal || Value is int || Value is long || Value is short)
                return FormatFloat(Convert.ToDouble(Value));
            return Convert.ToString(Value);
        }

        public string FormatFloat(double Value)
        {
            if (ChangeSign)
                Value = -Value;
            int Max = Math.Max(0, (int)MaxDec);
            int Min = Math.Min(Math.Max(0, (int)MinDec), Max);
            string Digits = Math.Abs(Math.Round(Value, Max, MidpointRounding.AwayFromZero)).ToString("F" + Max, CultureInfo.InvariantCulture);
            string IntPart = Digits, Decimals = "";
            int P = Digits.IndexOf('.');
            if (P >= 0)
            {
                IntPart = Digits.Substring(0, P);
                Decimals = Digits.Substring(P + 1);
            }
            while (Decimals.Length > Min && Decimals[Decimals.Length - 1] == '0')
                Decimals = Decimals.Substring(0, Decimals.Length - 1);
            string Separator = ShowThousandCustom != "" ? ShowThousandCustom : TCyveviaFormatting.GetThousandSeparator(ShowThousandOptions);
            if (Separator.Length > 0)
            {
                StringBuilder B = new StringBuilder();
                for (int I = 0; I < IntPart.Length; I++)
                {
                    if (I > 0 && (IntPart.Length - I) % 3 == 0)
                        B.Append(Separator);
                    B.Append(IntPart[I]);
                }
                IntPart = B.ToString();
            }
            bool IsZero = IntPart.Trim('0', ' ').Length == 0 && Decimals.Trim('0').Length == 0;
            if (IsZero && ShowZero == TShowZero.szNo)
                return "";
            string Result = (Value < 0 && !IsZero ? "-" : "") + IntPart;
            if (Decimals.Length > 0)
                Result = Result + (DecSeparator == TDecimalSeparator.dsNormalComma ? "," : Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString()) + Decimals;
            return Result;
        }
    }
}
