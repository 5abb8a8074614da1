using Borland.Delphi;

namespace CyveviaFormattingUnit
{
    /// <summary>Whether a number format prints zero (szShowZero, szAll: as the number 0; szNo, Hide: not at all).</summary>
    [TUnitName("CyveviaFormattingUnit")]
    public enum TShowZero : byte
    {
        szShowZero,
        szNo,
        Hide = szNo,
        szAll = szShowZero,
        frfDefaultShowZero = szShowZero,
        ShowZero = szShowZero
    }
}
