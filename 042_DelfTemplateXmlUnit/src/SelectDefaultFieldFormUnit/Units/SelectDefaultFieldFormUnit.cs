/*
 * Makes sure a set of units is initialized, in this order, before this class's own Initialize hook
 * runs. They are the Delphi system unit, the VCL windowing, graphics, control, form, dialog and
 * standard-control units, and the address frame, address, default-field value, address frame
 * interface and form service units. Nothing else is declared here, so touching the class,
 * including calling Initialize, is what triggers the sequence, once.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using DcCyveviaAddressFrameUnit.Units;
using DcCyveviaAddressUnit.Units;
using DelfDefaultFieldValueUnit.Units;
using IDelphiFormServiceUnit.Units;
using AddressFrameInterfaceUnit.Units;

namespace SelectDefaultFieldFormUnit.Units {
    public sealed class SelectDefaultFieldFormUnit {
        static SelectDefaultFieldFormUnit() {
            RuntimeHelpers.RunClassConstructor(typeof(SelectDefaultFieldFormUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // A type initializer runs only once. Requests here for units that an earlier
            // initializer already started return without rerunning them, so only the first request
            // for each unit fixes the order.
            RuntimeHelpers.RunClassConstructor(typeof(DcCyveviaAddressFrameUnit.Units.DcCyveviaAddressFrameUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DcCyveviaAddressUnit.Units.DcCyveviaAddressUnit).TypeHandle);
            // When this class is reached from DelfDefaultFieldsFrameUnit, the value unit has
            // already finished, so this line does nothing in that case.
            RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldValueUnit.Units.DelfDefaultFieldValueUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(AddressFrameInterfaceUnit.Units.AddressFrameInterfaceUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(IDelphiFormServiceUnit.Units.IDelphiFormServiceUnit).TypeHandle);
            Initialize();
        }
        
        public static void Initialize() {
        }
    }
}
