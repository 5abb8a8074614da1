using System;
using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace CYVEVIADateUnit
{
    /// <summary>
    /// The program's rules for reading and showing dates. Reads more than SysUtils.StrToDate: any
    /// non-digit separates the parts, the parts may also be typed without separators (ddmmyy,
    /// ddmmyyyy), a missing year is this year and a two-digit year lies within 50 years of now.
    /// The order of day, month and year is that of SysUtils.ShortDateFormat.
    /// </summary>
    [TUnitName("CYVEVIADateUnit")]
    public class TDateRules
    {
        private static TDateRules FInstance;

        public static TDateRules GetInstance()
        {
            if (FInstance == null)
                FInstance = new TDateRules();
            return FInstance;
        }

        /// <summary>
        /// Reads DateString into ADate by the rules above (by Mask's order of d, m and y when a Mask
        /// is given). True when the text has the form of a date; the parts are then set even when
        /// they make no calendar date (ADate.IsValidDate tells). False for anything else.
        /// </summary>
        public bool GetDate(TCyveviaDate ADate, string DateString, string Mask)
        {
            string Order = PartOrder(Mask == "" ? SysUtils.ShortDateFormat : Mask);
            List<string> Parts = new List<string>();
            string Part = "";
            foreach (char C in (DateString ?? "").Trim())
            {
                if (char.IsDigit(C))
                    Part += C;
                else if (char.IsLetter(C))
                    return false;
                else if (Part != "")
                {
                    Parts.Add(Part);
                    Part = "";
                }
            }
            if (Part != "")
                Parts.Add(Part);
            if (Parts.Count == 1 && (Parts[0].Length == 6 || Parts[0].Length == 8))
            {
                // No separators: two digits for day and month, the rest for the year.
                string S = Parts[0];
                int YearLength = S.Length - 4;
                Parts.Clear();
                int Pos = 0;
                foreach (char P in Order)
                {
                    int Length = P == 'y' ? YearLength : 2;
                    Parts.Add(S.Substring(Pos, Length));
                    Pos += Length;
                }
            }
            if (Parts.Count == 2)
                Order = Order.Replace("y", "");
            else if (Parts.Count != 3)
                return false;

            int Day = 0, Month = 0, Year = DateTime.Today.Year;
            for (int I = 0; I < Parts.Count; I++)
            {
                if (Parts[I].Length > (Order[I] == 'y' ? 4 : 2))
                    return false;
                int Value = int.Parse(Parts[I]);
                if (Order[I] == 'd')
                    Day = Value;
                else if (Order[I] == 'm')
                    Month = Value;
                else
                    Year = Parts[I].Length <= 2 ? ExpandYear(Value) : Value;
            }
            ADate.Day = Day;
            ADate.Month = Month;
            ADate.Year = Year;
            return true;
        }

        /// <summary>
        /// The date shown in one of the program's masks: 0 the short date format, 1 the year,
        /// 2 the month and year (as column titles show a financial year's end).
        /// </summary>
        public string ConvertDateToMask(TDateTime ADate, int Mask)
        {
            switch (Mask)
            {
                case 1: return SysUtils.FormatDateTime("yyyy", ADate);
                case 2: return SysUtils.FormatDateTime("mm-yyyy", ADate);
                default: return SysUtils.FormatDateTime(SysUtils.ShortDateFormat, ADate);
            }
        }

        // "dmy", "mdy" or "ymd": the order in which the format names day, month and year.
        private static string PartOrder(string Format)
        {
            string Order = "";
            foreach (char C in Format.ToLowerInvariant())
                if ((C == 'd' || C == 'm' || C == 'y') && Order.IndexOf(C) < 0)
                    Order += C;
            return Order.Length == 3 ? Order : "dmy";
        }

        private static int ExpandYear(int TwoDigitYear)
        {
            int ThisYear = DateTime.Today.Year;
            int Year = ThisYear - ThisYear % 100 + TwoDigitYear;
            if (Year > ThisYear + 50)
                Year -= 100;
            else if (Year <= ThisYear - 50)
                Year += 100;
            return Year;
        }
    }
}
