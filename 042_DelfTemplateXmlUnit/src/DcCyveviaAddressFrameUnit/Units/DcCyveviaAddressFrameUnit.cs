/*
 * Runs the units the address frame relies on: the VCL standard controls, the form field address
 * unit, which registers its factory, and the address frame interface unit. Initialize then does
 * nothing.
 */
using System.Runtime.CompilerServices;

namespace DcCyveviaAddressFrameUnit.Units
{
    public sealed class DcCyveviaAddressFrameUnit
    {
        static DcCyveviaAddressFrameUnit()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DcCyveviaAddressFrameUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::DcCyveviaAddressUnit.Units.DcCyveviaAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(global::AddressFrameInterfaceUnit.Units.AddressFrameInterfaceUnit).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
