// Stand-in for Borland.Vcl.Units.SysUtils (part): ThousandSeparator and FloatToStrF (fixed and number formats).
using System;
using System.Globalization;
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        public static char ThousandSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator.Length > 0 ? CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator[0] : ',';

        /// <summary>
        /// Value rounded to Precision significant digits, written with Digits decimals and the
        /// DecimalSeparator in force; ffNumber puts the ThousandSeparator between groups of three.
        /// </summary>
        public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits)
        {
            if (Format != TFloatFormat.ffFixed && Format != TFloatFormat.ffNumber)
                throw new NotSupportedException("FloatToStrF: format " + Format);
            if (Precision < 15 && Precision > 0)
                Value = double.Parse(Value.ToString("E" + (Precision - 1), CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            NumberFormatInfo F = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            F.NumberDecimalSeparator = DecimalSeparator.ToString();
            F.NumberGroupSeparator = ThousandSeparator.ToString();
            return Value.ToString((Format == TFloatFormat.ffNumber ? "N" : "F") + Math.Max(0, Math.Min(Digits, 18)), F);
        }
    }
}
