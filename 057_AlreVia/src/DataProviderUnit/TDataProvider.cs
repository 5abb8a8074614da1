using Borland.Delphi;
using CyveviaAddressInterfaceUnit;

namespace DataProviderUnit
{
    /// <summary>The plain data provider: no data sources of its own, so no address holds a value.</summary>
    [TUnitName("DataProviderUnit")]
    public class TDataProvider : DataProviderInterfaceUnit.IDataProvider
    {
        public virtual object GetValue(ICyveviaAddress Address)
        {
            return null;
        }

        public virtual string ValueAsString(ICyveviaAddress Address)
        {
            object Value = GetValue(Address);
            return Value == null ? "" : System.Convert.ToString(Value);
        }
    }
}
