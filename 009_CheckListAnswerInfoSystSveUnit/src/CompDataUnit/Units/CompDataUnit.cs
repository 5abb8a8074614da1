/*
 * An empty sealed class whose only content is the unit-name attribute.
 */
namespace CompDataUnit.Units
{
    /// <summary>
    /// TCompData carries this same unit name, "CompDataUnit".
    /// </summary>
    [Borland.Delphi.TUnitName("CompDataUnit")]
    public sealed class CompDataUnit
    {
    }
}
