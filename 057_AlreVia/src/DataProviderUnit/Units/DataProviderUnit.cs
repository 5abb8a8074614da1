/*
 * Declares the DataProviderUnit unit's class, which is empty and sets nothing up.
 */
namespace DataProviderUnit.Units
{
    public static class DataProviderUnit
    {
    }
}
