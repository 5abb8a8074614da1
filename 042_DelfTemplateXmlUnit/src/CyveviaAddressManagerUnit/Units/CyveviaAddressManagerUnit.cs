/*
 * Unit class that TCyveviaAddressManager's static constructor runs; it has no members.
 */
namespace CyveviaAddressManagerUnit.Units
{
    public sealed class CyveviaAddressManagerUnit
    {
    }
}
