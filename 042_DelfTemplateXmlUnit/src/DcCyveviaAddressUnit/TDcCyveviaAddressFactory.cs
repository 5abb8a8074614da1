/*
 * Gives the address manager blank form field addresses: GetAddress picks this factory by the id in
 * the XML node, then loads NewAddress's result from that node.
 */
using Borland.Delphi;
using CyveviaAddressFactoryUnit;
using CyveviaAddressInterfaceUnit;

namespace DcCyveviaAddressUnit
{
    /// <summary>The factory of form field addresses (TDcCyveviaAddress), factory id "DC".</summary>
    [TUnitName("DcCyveviaAddressUnit")]
    public class TDcCyveviaAddressFactory : TCyveviaAddressFactory
    {
        public TDcCyveviaAddressFactory()
            : base(TDcCyveviaAddress.cFactoryId, "Delf field")
        {
        }

        public override ICyveviaAddress NewAddress()
        {
            return new TDcCyveviaAddress();
        }
    }
}
