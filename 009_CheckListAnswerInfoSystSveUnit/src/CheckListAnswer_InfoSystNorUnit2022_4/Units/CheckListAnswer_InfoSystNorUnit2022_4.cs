/*
 * An empty sealed class with no members, tagged only with a unit-name attribute that repeats its
 * own name.
 */
namespace CheckListAnswer_InfoSystNorUnit2022_4.Units
{
    [Borland.Delphi.TUnitName("CheckListAnswer_InfoSystNorUnit2022_4")]
    public sealed class CheckListAnswer_InfoSystNorUnit2022_4
    {
    }
}
