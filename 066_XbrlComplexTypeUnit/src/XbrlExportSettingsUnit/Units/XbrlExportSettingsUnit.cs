/*
 * Declares an empty sealed class for this unit, with no members.
 */
namespace XbrlExportSettingsUnit.Units
{
    public sealed class XbrlExportSettingsUnit
    {
    }
}
