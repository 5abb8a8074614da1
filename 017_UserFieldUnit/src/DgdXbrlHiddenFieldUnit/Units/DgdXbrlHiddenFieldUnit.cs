/*
 * Unit class of DgdXbrlHiddenFieldUnit, which carries only its unit-name attribute.
 */
namespace DgdXbrlHiddenFieldUnit.Units
{
    [Borland.Delphi.TUnitName("DgdXbrlHiddenFieldUnit")]
    public sealed class DgdXbrlHiddenFieldUnit
    {
    }
}
