/*
 * Runs the base address unit and the address manager's unit before Initialize, so the manager
 * exists when the factory registers under "DC". A second call to Initialize replaces that factory,
 * because RegisterAddressFactory keys factories by id.
 */
using System.Runtime.CompilerServices;

namespace DcCyveviaAddressUnit.Units
{
    /// <summary>The unit's initialisation registers the form field address factory with the address manager.</summary>
    public sealed class DcCyveviaAddressUnit
    {
        static DcCyveviaAddressUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DcCyveviaAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressUnit.Units.CyveviaAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressManagerUnit.Units.CyveviaAddressManagerUnit).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
            CyveviaAddressManagerUnit.TCyveviaAddressManager.GetInstance().RegisterAddressFactory(new global::DcCyveviaAddressUnit.TDcCyveviaAddressFactory());
        }
    }
}
