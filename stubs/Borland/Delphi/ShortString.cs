// Stand-in for Borland.Delphi's ShortString: a length byte followed by up to 255 one-byte characters.
namespace Borland.Delphi
{
    public struct ShortString
    {
        public byte[] Data;
    }
}
