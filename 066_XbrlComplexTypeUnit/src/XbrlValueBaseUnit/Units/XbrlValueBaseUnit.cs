/*
 * Declares an empty sealed class that has no members.
 */
namespace XbrlValueBaseUnit.Units
{
    public sealed class XbrlValueBaseUnit
    {
    }
}
