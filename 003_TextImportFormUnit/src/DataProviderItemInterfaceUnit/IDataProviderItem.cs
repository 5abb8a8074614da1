using Borland.Delphi;

namespace DataProviderItemInterfaceUnit
{
    /// <summary>
    /// An item of a data provider; its members come in with the parts that call them.
    /// </summary>
    [TUnitName("DataProviderItemInterfaceUnit")]
    public partial interface IDataProviderItem
    {
    }
}
