/*
 * Declares an empty sealed class carrying only the unit-name attribute.
 */
namespace MvCalculationUnit.Units
{
    [Borland.Delphi.TUnitName("MvCalculationUnit")]
    public sealed class MvCalculationUnit
    {
    }
}
