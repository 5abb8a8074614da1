// Stand-in for the date parts of Borland.Delphi's TDateTime (Year, Month, Day of the date it holds).
using System;

namespace Borland.Delphi
{
    public partial struct TDateTime
    {
        public int Year() { return DateTime.FromOADate(Value).Year; }

        public int Month() { return DateTime.FromOADate(Value).Month; }

        public int Day() { return DateTime.FromOADate(Value).Day; }
    }
}
