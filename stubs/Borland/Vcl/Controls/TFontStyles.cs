// Stand-in for Borland.Vcl's TFontStyles (Graphics unit), the set of a font's styles.
using System;

namespace Borland.Vcl
{
    [Flags]
    public enum TFontStyles
    {
        fsBold = 1,
        fsItalic = 2,
        fsUnderline = 4,
        fsStrikeOut = 8
    }
}
