// Stand-in for Borland.Delphi's AnsiString: a single-byte string held as its bytes.
namespace Borland.Delphi
{
    public struct AnsiString
    {
        public byte[] Data;
    }
}
