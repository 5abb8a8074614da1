/*
 * Makes the address interface unit initialise before this one. The static constructor runs that
 * unit's class constructor first and then calls Initialize, which does nothing.
 */
using System.Runtime.CompilerServices;

namespace AddressFrameInterfaceUnit.Units
{
    public sealed class AddressFrameInterfaceUnit
    {
        static AddressFrameInterfaceUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
