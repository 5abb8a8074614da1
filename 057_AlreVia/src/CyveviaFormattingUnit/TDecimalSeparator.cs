using Borland.Delphi;

namespace CyveviaFormattingUnit
{
    /// <summary>The decimal separator a number format prints with (dsDefault: the program's, SysUtils.DecimalSeparator; dsNormalComma: a comma).</summary>
    [TUnitName("CyveviaFormattingUnit")]
    public enum TDecimalSeparator : byte
    {
        dsDefault,
        dsNormalComma
    }
}
