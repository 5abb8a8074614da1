using Borland.Delphi;

namespace CyveviaFormattingUnit
{
    /// <summary>Whether a number format prints zero (szShowZero: as the number 0).</summary>
    [TUnitName("CyveviaFormattingUnit")]
    public enum TShowZero : byte
    {
        szShowZero
    }
}
