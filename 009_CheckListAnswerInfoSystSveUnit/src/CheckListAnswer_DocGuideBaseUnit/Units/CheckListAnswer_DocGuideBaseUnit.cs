/*
 * An empty unit class carrying CheckListAnswer_DocGuideBaseUnit's name through TUnitName.
 */
namespace CheckListAnswer_DocGuideBaseUnit.Units
{
    [Borland.Delphi.TUnitName("CheckListAnswer_DocGuideBaseUnit")]
    public sealed class CheckListAnswer_DocGuideBaseUnit
    {
    }
}
