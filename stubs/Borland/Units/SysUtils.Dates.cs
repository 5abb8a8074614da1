// Stand-in for Borland.Vcl.Units.SysUtils (part): IncMonth and FloatToStr.
using System;
using System.Globalization;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    public sealed partial class SysUtils
    {
        /// <summary>The date NumberOfMonths months on (the day kept, or the month's last day when it has fewer); the time is kept.</summary>
        public static TDateTime IncMonth(TDateTime DateTime, int NumberOfMonths = 1)
        {
            return ((System.DateTime)DateTime).AddMonths(NumberOfMonths);
        }

        /// <summary>The shortest text of Value (15 significant digits) with the DecimalSeparator in force.</summary>
        public static string FloatToStr(double Value)
        {
            NumberFormatInfo Format = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
            Format.NumberDecimalSeparator = DecimalSeparator.ToString();
            return Value.ToString("G15", Format);
        }
    }
}
