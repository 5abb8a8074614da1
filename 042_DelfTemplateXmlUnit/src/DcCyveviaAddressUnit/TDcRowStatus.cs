using Borland.Delphi;

namespace DcCyveviaAddressUnit
{
    /// <summary>Whether the address means a row of an endless section (Row, counted from 1).</summary>
    [TUnitName("DcCyveviaAddressUnit")]
    public enum TDcRowStatus : byte
    {
        dcrsNoRow,
        dcrsUseRow
    }
}
