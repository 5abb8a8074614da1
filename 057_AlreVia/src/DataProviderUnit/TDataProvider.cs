using Borland.Delphi;

namespace DataProviderUnit
{
    /// <summary>The plain data provider: no data sources of its own.</summary>
    [TUnitName("DataProviderUnit")]
    public class TDataProvider : DataProviderInterfaceUnit.IDataProvider
    {
    }
}
