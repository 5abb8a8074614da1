/*
 * Declares an empty sealed class for this unit, with no members.
 */
namespace XbrlExportElementSettingUnit.Units
{
    public sealed class XbrlExportElementSettingUnit
    {
    }
}
