using Borland.Delphi;
using CyveviaAddressInterfaceUnit;

namespace DataProviderInterfaceUnit
{
    /// <summary>
    /// The source a report reads its field values from: its items answer for the addresses of their factory ids;
    /// reports that print only their own texts get an empty TDataProvider.
    /// </summary>
    [TUnitName("DataProviderInterfaceUnit")]
    public interface IDataProvider
    {
        /// <summary>The value held at the address (a number, yes/no, date or text), nil where there is none.</summary>
        object GetValue(ICyveviaAddress Address);

        /// <summary>The value at the address as text (empty where there is none).</summary>
        string ValueAsString(ICyveviaAddress Address);

        /// <summary>The item that answers for the factory id's addresses; nil when none does.</summary>
        DataProviderItemInterfaceUnit.IDataProviderItem FindDataProviderItem(string FactoryId);

        /// <summary>The defaults the items read their values with.</summary>
        ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList { get; }
    }
}
