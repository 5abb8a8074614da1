using Borland.Delphi;

namespace CyveviaFormattingUnit
{
    /// <summary>Whether a number format prints zero (szShowZero, szAll: as the number 0; szNo: not at all).</summary>
    [TUnitName("CyveviaFormattingUnit")]
    public enum TShowZero : byte
    {
        szShowZero,
        szNo,
        szAll = szShowZero
    }
}
