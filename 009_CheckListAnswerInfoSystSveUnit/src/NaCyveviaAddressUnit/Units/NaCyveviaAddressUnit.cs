/*
 * Registers the named-value address factory with the address manager's single instance when this
 * class is first touched; each new TNaCyveviaAddress triggers that through its static constructor.
 */
using System.Runtime.CompilerServices;

namespace NaCyveviaAddressUnit.Units
{
    /// <summary>The unit's initialisation registers the named-value address factory with the address manager.</summary>
    public sealed class NaCyveviaAddressUnit
    {
        static NaCyveviaAddressUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(NaCyveviaAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressUnit.Units.CyveviaAddressUnit).TypeHandle);
            // The address and manager units' class constructors run first, so the manager's unit
            // is set up before Initialize registers the factory.
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressManagerUnit.Units.CyveviaAddressManagerUnit).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
            CyveviaAddressManagerUnit.TCyveviaAddressManager.GetInstance().RegisterAddressFactory(new global::NaCyveviaAddressUnit.TNaCyveviaAddressFactory());
        }
    }
}
