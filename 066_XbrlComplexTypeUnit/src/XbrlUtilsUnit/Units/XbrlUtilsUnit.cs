/*
 * An empty sealed class named after its unit; it declares no members.
 */
namespace XbrlUtilsUnit.Units
{
    public sealed class XbrlUtilsUnit
    {
    }
}
