/*
 * Forces the type initializers of the Delphi system unit, the VCL units and the address, type,
 * attribute and XML units to run before the empty Initialize hook, so their static state is ready
 * whenever this class is first touched. The class has no other members.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelfAddressUnit.Units;
using DelfAttributesUnit.Units;
using DelfTypesUnit.Units;
using CyveviaAddressInterfaceUnit.Units;
using CyveviaAddressManagerUnit.Units;

namespace DelfDefaultFieldValueUnit.Units {
    public sealed class DelfDefaultFieldValueUnit {
        static DelfDefaultFieldValueUnit() {
            RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldValueUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfTypesUnit.Units.DelfTypesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            // DelfDefaultFieldsXmlUnit's initializer asks for this class's initializer in turn.
            // That one is already running on this thread, so the runtime returns at once instead
            // of waiting, and the XML unit carries on with this class only partly set up.
            RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressManagerUnit.Units.CyveviaAddressManagerUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DcCyveviaAddressUnit.Units.DcCyveviaAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAddressUnit.Units.DelfAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAttributesUnit.Units.DelfAttributesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            // Runs last, after every dependency listed above.
            Initialize();
        }
                
        public static void Initialize() {
        }
    }
}
