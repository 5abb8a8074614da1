// Stand-in for Borland.Vcl's TWidth (ComCtrls): a list view column's width in pixels (an integer subrange, so it mixes with int both ways).
namespace Borland.Vcl
{
    public struct TWidth
    {
        readonly int FValue;

        TWidth(int Value) { FValue = Value; }

        public static implicit operator int(TWidth Value) { return Value.FValue; }

        public static implicit operator TWidth(int Value) { return new TWidth(Value); }

        public override string ToString() { return FValue.ToString(); }
    }
}
