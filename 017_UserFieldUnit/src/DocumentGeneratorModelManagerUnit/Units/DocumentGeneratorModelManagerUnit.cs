/*
 * Unit class of DocumentGeneratorModelManagerUnit, which carries only its unit-name attribute.
 */
namespace DocumentGeneratorModelManagerUnit.Units
{
    [Borland.Delphi.TUnitName("DocumentGeneratorModelManagerUnit")]
    public sealed class DocumentGeneratorModelManagerUnit
    {
    }
}
