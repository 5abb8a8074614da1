// Stand-in for Borland.Vcl.Units.SysUtils (part): TryStrToCurr, text to Currency with the DecimalSeparator in force.
using System.Globalization;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>
        /// Reads S (a sign, digits, DecimalSeparator, an exponent; white space around it) as a Currency of four decimals;
        /// false (Value 0) when S is no such number.
        /// </summary>
        public static bool TryStrToCurr(string S, out Borland.Delphi.Currency Value)
        {
            NumberFormatInfo Format = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
            Format.NumberDecimalSeparator = DecimalSeparator.ToString();
            decimal D;
            if (S != null && decimal.TryParse(S, NumberStyles.Float, Format, out D))
            {
                Value = global::System.Math.Round(D, 4);
                return true;
            }
            Value = 0m;
            return false;
        }
    }
}
