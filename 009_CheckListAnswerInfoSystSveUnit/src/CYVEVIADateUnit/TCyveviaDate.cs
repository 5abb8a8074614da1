using System;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace CYVEVIADateUnit
{
    /// <summary>
    /// A day, month and year as the user typed them. Unlike a TDateTime it can hold a date that is
    /// not in the calendar (day 30 of month 2, or day and month 0); IsValidDate tells them apart.
    /// </summary>
    [TUnitName("CYVEVIADateUnit")]
    public class TCyveviaDate
    {
        public int Year;
        public int Month;
        public int Day;

        public bool IsValidDate()
        {
            return Year >= 1 && Year <= 9999 && Month >= 1 && Month <= 12 && Day >= 1 && Day <= DateTime.DaysInMonth(Year, Month);
        }

        /// <summary>The date as a Delphi TDateTime; 0 when it is not a valid date.</summary>
        public TDateTime DelphiDateFactor
        {
            get { return IsValidDate() ? SysUtils.EncodeDate((ushort)Year, (ushort)Month, (ushort)Day) : new TDateTime(0); }
        }

        /// <summary>Reads an ISO 8601 date (yyyy-mm-dd); raises EConvertError on other text.</summary>
        public static TDateTime ISO8601StrToDateTime(string S)
        {
            DateTime D;
            if (!DateTime.TryParseExact((S ?? "").Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out D))
                throw new EConvertError("'" + S + "' is not a valid ISO 8601 date");
            return D;
        }

        public static string DateTimeToISO8601Str(TDateTime D)
        {
            return ((DateTime)D).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        static TCyveviaDate()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.CYVEVIADateUnit).TypeHandle);
        }
    }
}
