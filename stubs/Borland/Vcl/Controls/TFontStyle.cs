// Stand-in for Borland.Vcl's TFontStyle (Graphics): one font style, the bit of TFontStyles it sets (1 shl ord(style)).
namespace Borland.Vcl
{
    public enum TFontStyle
    {
        fsBold,
        fsItalic,
        fsUnderline,
        fsStrikeOut
    }
}
