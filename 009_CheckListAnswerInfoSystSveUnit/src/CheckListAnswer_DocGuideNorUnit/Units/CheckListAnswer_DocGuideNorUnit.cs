/*
 * An empty unit class that carries CheckListAnswer_DocGuideNorUnit's name through TUnitName.
 */
namespace CheckListAnswer_DocGuideNorUnit.Units
{
    [Borland.Delphi.TUnitName("CheckListAnswer_DocGuideNorUnit")]
    public sealed class CheckListAnswer_DocGuideNorUnit
    {
    }
}
