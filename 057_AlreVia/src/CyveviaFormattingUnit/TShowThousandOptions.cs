using Borland.Delphi;

namespace CyveviaFormattingUnit
{
    /// <summary>How the thousands of a number are grouped: NO not at all, SP with a space between the groups.</summary>
    [TUnitName("CyveviaFormattingUnit")]
    public enum TShowThousandOptions : byte
    {
        NO,
        SP,
        stShowAll = SP,
        ZeroThousand = NO
    }
}
