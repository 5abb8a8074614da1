/*
 * An empty unit class tagged with the ChooseRowManagerRowsFormUnit unit name.
 */
namespace ChooseRowManagerRowsFormUnit.Units
{
    [Borland.Delphi.TUnitName("ChooseRowManagerRowsFormUnit")]
    public sealed class ChooseRowManagerRowsFormUnit
    {
    }
}
