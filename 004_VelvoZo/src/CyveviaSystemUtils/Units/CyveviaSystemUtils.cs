/*
 * Declares an empty sealed class in this unit's namespace, with no members.
 */
namespace CyveviaSystemUtils.Units
{
    public sealed class CyveviaSystemUtils
    {
    }
}
