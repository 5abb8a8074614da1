// Stand-in for Borland.Vcl's TFontCharset (Graphics unit): a font's character set number.
namespace Borland.Vcl
{
    public enum TFontCharset : byte
    {
    }
}
