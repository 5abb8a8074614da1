/*
 * Starts the units behind the hidden XBRL field form before anything else in it runs. These are
 * the Delphi runtime, the VCL units, XBRL definition, project and export units, address units,
 * settings and messages units, and the export element settings form unit. Everything happens in
 * the static constructor, which ends with the empty Initialization hook.
 */
namespace DgdXbrlHiddenFieldFormUnit.Units {
    using System.Windows.Forms;
    using System.Drawing;
    using Borland.Vcl;
    using Borland.Delphi;
    
    public sealed class DgdXbrlHiddenFieldFormUnit {
        static DgdXbrlHiddenFieldFormUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DgdXbrlHiddenFieldFormUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            // XbrlComponents is started before StdCtrls, ExtCtrls and ComCtrls, so it cannot rely
            // on those three having been started through this constructor.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlComponents.Units.XbrlComponents).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            // FieldSettingFrameUnit comes before ExtCtrls and ComCtrls here, so any order it needs
            // among those must come from its own constructor.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FieldSettingFrameUnit.Units.FieldSettingFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            // From here on the list holds project units only. Each one runs at most once however
            // many unit classes list it, so repeating XbrlValueDefinitionUnit or XbrlPackageTypes
            // elsewhere costs nothing.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DgdXbrlHiddenFieldUnit.Units.DgdXbrlHiddenFieldUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlProjectUnit.Units.XbrlProjectUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlValueDefinitionUnit.Units.XbrlValueDefinitionUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlTupleValueDefinitionUnit.Units.XbrlTupleValueDefinitionUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlEnumValueDefinitionUnit.Units.XbrlEnumValueDefinitionUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlExportElementSettingUnit.Units.XbrlExportElementSettingUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SimpleObjects.Units.SimpleObjects).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlPackageTypes.Units.XbrlPackageTypes).TypeHandle);
            // The settings and address units are interleaved with the XBRL units rather than
            // grouped. Moving one changes only which is started first when none has run yet.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIASettingsUnit.Units.CYVEVIASettingsUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlValueBaseUnit.Units.XbrlValueBaseUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NaCyveviaAddressUnit.Units.NaCyveviaAddressUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlUtilsUnit.Units.XbrlUtilsUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CYVEVIAMessagesUnit.Units.CYVEVIAMessagesUnit).TypeHandle);
            // Another form unit is started from this one, so starting the hidden field form unit
            // also prepares the export element settings form unit.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XbrlExportElementSettingsFormUnit.Units.XbrlExportElementSettingsFormUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            // Reached only after CyveviaAddressInterfaceUnit, the last listed dependency, has been
            // started.
            Initialization();
        }
        /// <summary>
        /// Nothing is set up here yet. Code added here runs once at the end of the static
        /// constructor, and again each time Initialization is called directly.
        /// </summary>
        public static void Initialization() {
        }
    }
}
