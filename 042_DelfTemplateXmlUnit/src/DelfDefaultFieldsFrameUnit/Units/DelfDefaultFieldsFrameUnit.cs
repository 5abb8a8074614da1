/*
 * Runs the type initializers in a fixed order, then calls Initialize. These cover the Delphi
 * system unit, the VCL windowing, form, dialog, grid and math units, and the default-field value,
 * field-selection form and address interface units. Because this is a static constructor, the
 * sequence happens once, the first time the class is touched.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelfDefaultFieldValueUnit.Units;
using CyveviaAddressInterfaceUnit.Units;
using SelectDefaultFieldFormUnit.Units;

namespace DelfDefaultFieldsFrameUnit.Units {
    public sealed class DelfDefaultFieldsFrameUnit {
        static DelfDefaultFieldsFrameUnit() {
            RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldsFrameUnit).TypeHandle);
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
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
            // The value unit comes before the selection form unit, whose initializer asks for it
            // again. By then the value unit has finished, so that second request does nothing.
            RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldValueUnit.Units.DelfDefaultFieldValueUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SelectDefaultFieldFormUnit.Units.SelectDefaultFieldFormUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            Initialize();
        }
                
        /// <summary>
        /// Public with an empty body. Calling it from outside does no work beyond triggering the
        /// static constructor, if it has not yet run.
        /// </summary>
        public static void Initialize() {
        }
    }
}
