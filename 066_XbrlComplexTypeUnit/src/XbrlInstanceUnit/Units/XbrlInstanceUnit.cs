/*
 * An empty sealed class named after its unit; it declares no members.
 */
namespace XbrlInstanceUnit.Units
{
    public sealed class XbrlInstanceUnit
    {
    }
}
