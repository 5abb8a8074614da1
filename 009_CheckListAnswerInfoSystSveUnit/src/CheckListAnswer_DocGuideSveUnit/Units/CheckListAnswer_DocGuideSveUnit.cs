/*
 * An empty unit class that carries CheckListAnswer_DocGuideSveUnit's name through TUnitName.
 */
namespace CheckListAnswer_DocGuideSveUnit.Units
{
    [Borland.Delphi.TUnitName("CheckListAnswer_DocGuideSveUnit")]
    public sealed class CheckListAnswer_DocGuideSveUnit
    {
    }
}
