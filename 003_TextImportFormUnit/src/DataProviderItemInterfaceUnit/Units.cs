/*
 * Empty class that carries the DataProviderItemInterfaceUnit unit name attribute.
 */
namespace DataProviderItemInterfaceUnit.Units
{
    [Borland.Delphi.TUnitName("DataProviderItemInterfaceUnit")]
    public sealed class DataProviderItemInterfaceUnit
    {
    }
}
