/*
 * An empty sealed class named after its unit; it declares no members.
 */
namespace XbrlInstanceValueUnit.Units
{
    public sealed class XbrlInstanceValueUnit
    {
    }
}
