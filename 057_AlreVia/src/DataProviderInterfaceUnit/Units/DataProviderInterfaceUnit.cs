/*
 * Declares the DataProviderInterfaceUnit unit's class, which has no members.
 */
namespace DataProviderInterfaceUnit.Units
{
    public static class DataProviderInterfaceUnit
    {
    }
}
