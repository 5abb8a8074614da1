using Borland.Delphi;

namespace CyveviaAddressInterfaceUnit
{
    /// <summary>
    /// An address that a report field points at; each kind is made by its address factory and
    /// carries that factory's id.
    /// </summary>
    [TUnitName("CyveviaAddressInterfaceUnit")]
    public interface ICyveviaAddress
    {
        /// <summary>The object behind the address (callers cast it to the address class).</summary>
        object GetAsObject();

        string GetFactoryId();
    }
}
