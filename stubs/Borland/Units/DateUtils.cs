// Stand-in for Borland.Vcl.Units.DateUtils: the date parts, today and the date comparison the units call.
using System;
using Borland.Delphi;

namespace Borland.Vcl.Units
{
    public sealed class DateUtils
    {
        /// <summary>Today's date, at midnight.</summary>
        public static TDateTime Today() { return DateTime.Today; }

        public static ushort YearOf(TDateTime AValue) { return (ushort)((DateTime)AValue).Year; }

        public static ushort MonthOf(TDateTime AValue) { return (ushort)((DateTime)AValue).Month; }

        public static ushort DayOf(TDateTime AValue) { return (ushort)((DateTime)AValue).Day; }

        /// <summary>Compares the date parts only (the time of day is ignored): -1, 0 or 1.</summary>
        public static int CompareDate(TDateTime A, TDateTime B)
        {
            double DA = System.Math.Truncate((double)A), DB = System.Math.Truncate((double)B);
            return DA < DB ? -1 : DA > DB ? 1 : 0;
        }
    }
}
