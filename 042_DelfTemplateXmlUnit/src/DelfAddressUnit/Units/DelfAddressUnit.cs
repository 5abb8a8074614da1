/*
 * An empty sealed class that declares no members and holds no state.
 */
namespace DelfAddressUnit.Units
{
    public sealed class DelfAddressUnit
    {
    }
}
