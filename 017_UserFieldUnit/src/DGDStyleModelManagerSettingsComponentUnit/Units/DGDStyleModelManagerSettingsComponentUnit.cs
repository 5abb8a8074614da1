/*
 * Starts the Delphi runtime, the VCL Classes unit, the style model manager unit and the VCL
 * Variants unit, in that order, and then calls the empty Initialization hook.
 */
namespace DGDStyleModelManagerSettingsComponentUnit.Units {
    using System.Windows.Forms;
    using Borland.Vcl;
    
    
    public sealed class DGDStyleModelManagerSettingsComponentUnit {
        static DGDStyleModelManagerSettingsComponentUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDStyleModelManagerSettingsComponentUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            // Variants is started after the style model manager unit, so that unit cannot count on
            // Variants having been started through this constructor.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDStyleModelManagerUnit.Units.DGDStyleModelManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}
