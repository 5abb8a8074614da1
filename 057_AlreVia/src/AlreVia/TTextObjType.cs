using Borland.Delphi;

namespace AlreVia
{
    /// <summary>What a printed text object holds: plain text, a number, or the page number (made when the page is drawn).</summary>
    [TUnitName("AlreVia")]
    public enum TTextObjType : byte
    {
        ttNone,
        ttString,
        ttNumber,
        ttFloat,
        totPageNo
    }
}
