// Stand-in for Borland.Delphi's AnsiChar: a single-byte character.
namespace Borland.Delphi
{
    public struct AnsiChar
    {
        public byte Value;
    }
}
