/*
 * An empty unit class that carries CheckListAnswer_DocGuideDanUnit's name through TUnitName.
 */
namespace CheckListAnswer_DocGuideDanUnit.Units
{
    [Borland.Delphi.TUnitName("CheckListAnswer_DocGuideDanUnit")]
    public sealed class CheckListAnswer_DocGuideDanUnit
    {
    }
}
