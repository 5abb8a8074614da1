using Borland.Delphi;
using CyveviaAddressFactoryUnit;
using CyveviaAddressInterfaceUnit;
using CyveviaAddressManagerUnit;

namespace MvCyveviaAddressFactoryUnit
{
    /// <summary>
    /// The address factory of model addresses (TMvCyveviaAddress: an address in a model manager's
    /// tree), registered with the address manager by the unit's plug-in.
    /// </summary>
    [TUnitName("MvCyveviaAddressFactoryUnit")]
    public class TMvCyveviaAddressFactory : TCyveviaAddressFactory
    {
        public const string cFactoryId = "MV";

        public TMvCyveviaAddressFactory()
            : base(cFactoryId, "Model")
        {
        }

        public override ICyveviaAddress NewAddress()
        {
            return new TMvCyveviaAddress();
        }

        /// <summary>Registers a model address factory with the address manager.</summary>
        public static void RegisterFactory()
        {
            TCyveviaAddressManager.GetInstance().RegisterAddressFactory(new TMvCyveviaAddressFactory());
        }

        static TMvCyveviaAddressFactory()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvCyveviaAddressFactoryUnit).TypeHandle);
        }
    }
}
