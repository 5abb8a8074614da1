using Borland.Delphi;

namespace DataProviderInterfaceUnit
{
    /// <summary>The source a report reads its field values from; reports that print only their own texts get an empty TDataProvider.</summary>
    [TUnitName("DataProviderInterfaceUnit")]
    public interface IDataProvider
    {
    }
}
