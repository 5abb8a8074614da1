/*
 * Declares an empty sealed unit class, tagged with its unit name.
 */
namespace NjXMLFieldFormatManagerUnit.Units
{
    [Borland.Delphi.TUnitName("NjXMLFieldFormatManagerUnit")]
    public sealed class NjXMLFieldFormatManagerUnit
    {
    }
}
