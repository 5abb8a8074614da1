/*
 * An empty sealed class with no members declared here.
 */
namespace XbrlElementUnit.Units
{
    public sealed class XbrlElementUnit
    {
    }
}
