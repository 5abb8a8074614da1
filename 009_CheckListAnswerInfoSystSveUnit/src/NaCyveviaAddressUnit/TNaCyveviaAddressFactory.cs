using Borland.Delphi;
using CyveviaAddressFactoryUnit;
using CyveviaAddressInterfaceUnit;

namespace NaCyveviaAddressUnit
{
    /// <summary>
    /// Makes the named-value addresses (factory id "NA"); the unit registers it with the address manager.
    /// </summary>
    [TUnitName("NaCyveviaAddressUnit")]
    public class TNaCyveviaAddressFactory : TCyveviaAddressFactory
    {
        public TNaCyveviaAddressFactory() : base(TNaCyveviaAddress.cFactoryId, "Named value")
        {
        }

        public override ICyveviaAddress NewAddress()
        {
            return new TNaCyveviaAddress();
        }
    }
}
