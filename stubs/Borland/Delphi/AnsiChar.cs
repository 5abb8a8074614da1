// Stand-in for Borland.Delphi's AnsiChar: a single-byte character.
namespace Borland.Delphi
{
    public struct AnsiChar
    {
        public byte Value;

        public static explicit operator AnsiChar(byte Value) { return new AnsiChar { Value = Value }; }

        public static bool operator ==(AnsiChar A, AnsiChar B) { return A.Value == B.Value; }

        public static bool operator !=(AnsiChar A, AnsiChar B) { return A.Value != B.Value; }

        public override bool Equals(object Obj) { return Obj is AnsiChar && ((AnsiChar)Obj).Value == Value; }

        public override int GetHashCode() { return Value; }
    }
}
