/*
 * Empty unit class of CYVEVIASettingsUnit, with no members or state.
 */
namespace CYVEVIASettingsUnit.Units
{
    public sealed class CYVEVIASettingsUnit
    {
    }
}
