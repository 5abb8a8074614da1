// Stand-in for Borland.Delphi's TDateTime (continued): made from its parts or parsed from text, and its parts read back.
using System;

namespace Borland.Delphi
{
    public partial struct TDateTime
    {
        public TDateTime(int Year, int Month, int Day, int Hour, int Minute, int Second, int Millisecond)
        {
            Value = new DateTime(Year, Month, Day, Hour, Minute, Second, Millisecond).ToOADate();
        }

        /// <summary>Reads a date (and time) written in the current culture.</summary>
        public static TDateTime Parse(string S) { return DateTime.Parse(S); }

        /// <summary>Today (no time of day), as Delphi.NET's TDateTime.TheDate gives it.</summary>
        public static TDateTime TheDate() { return DateTime.Today; }

        /// <summary>The least date Delphi knows (MinDateTime, 0100-01-01).</summary>
        public static TDateTime MinValue() { return new TDateTime(-657434.0); }

        public int Year() { return ((DateTime)this).Year; }
        public int Month() { return ((DateTime)this).Month; }
        public int Day() { return ((DateTime)this).Day; }
        public int Hour() { return ((DateTime)this).Hour; }
        public int Minute() { return ((DateTime)this).Minute; }
        public int Second() { return ((DateTime)this).Second; }
    }
}
