// Stand-in for Borland.Delphi's Currency (Delphi's fixed-point money type), held as a decimal.
namespace Borland.Delphi
{
    public struct Currency
    {
        private decimal FValue;

        public static implicit operator Currency(decimal Value) { return new Currency { FValue = Value }; }
        public static implicit operator Currency(long Value) { return new Currency { FValue = Value }; }
        public static implicit operator decimal(Currency Value) { return Value.FValue; }
        /// <summary>A float as Currency keeps four decimal places, as Delphi's does.</summary>
        public static explicit operator Currency(double Value) { return new Currency { FValue = decimal.Round((decimal)Value, 4) }; }
        public static explicit operator double(Currency Value) { return (double)Value.FValue; }
        /// <summary>The value as a double (IConvertible; the format provider plays no part).</summary>
        public double ToDouble(System.IFormatProvider Provider) { return (double)FValue; }
        public double ToDouble() { return (double)FValue; }
    }
}
