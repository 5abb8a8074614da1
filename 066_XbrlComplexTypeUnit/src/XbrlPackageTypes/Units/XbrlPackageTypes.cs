/*
 * An empty sealed class named after its unit; it declares no members.
 */
namespace XbrlPackageTypes.Units
{
    public sealed class XbrlPackageTypes
    {
    }
}
