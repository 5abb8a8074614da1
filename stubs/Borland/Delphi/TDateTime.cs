// Stand-in for Borland.Delphi's TDateTime: days since 1899-12-30 as a double, like Delphi's.
using System;

namespace Borland.Delphi
{
    public partial struct TDateTime : IComparable
    {
        public double Value;

        public TDateTime(double Value) { this.Value = Value; }

        public static implicit operator TDateTime(double D) { return new TDateTime(D); }
        public static implicit operator double(TDateTime D) { return D.Value; }
        public static implicit operator TDateTime(DateTime D) { return new TDateTime(D.ToOADate()); }
        public static implicit operator DateTime(TDateTime D) { return DateTime.FromOADate(D.Value); }

        public int CompareTo(object obj) { return Value.CompareTo(((TDateTime)obj).Value); }

        public override string ToString() { return ((DateTime)this).ToString(); }
    }
}
