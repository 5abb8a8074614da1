/*
 * Starts every unit the advanced table header guide form depends on. These are the Delphi runtime,
 * the VCL units including Grids, a set of model-view units, the labeled line control, the table
 * settings model manager, the XML style manager and the form service unit. The static constructor
 * starts them one after another and then calls the empty Initialization hook. The order is mixed
 * rather than grouped: MvModelViewControlsUnit comes before StdCtrls, and MvModelUnit comes last.
 */
namespace DGDTableAdvancedHeaderGuideFormUnit.Units {
    using System.Drawing;
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Vcl;
    
    public sealed class DGDTableAdvancedHeaderGuideFormUnit {
        static DGDTableAdvancedHeaderGuideFormUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDTableAdvancedHeaderGuideFormUnit).TypeHandle);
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelViewControlsUnit.Units.MvModelViewControlsUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvEndlessControlUnit.Units.MvEndlessControlUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LabeledLine.Units.LabeledLine).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvViewUnit.Units.MvViewUnit).TypeHandle);
            // Starting the table settings model manager here also runs its own list, which
            // includes MvModelUnit and the XML style manager. Both are therefore already started
            // before their own lines below are reached, and those later calls return at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDTableSettingsMvModelManagerUnit.Units.DGDTableSettingsMvModelManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLStyleManagerUnit.Units.NjXMLStyleManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IDelphiFormServiceUnit.Units.IDelphiFormServiceUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
            // Initialization runs only after MvModelUnit, the last dependency, has been started.
            Initialization();
        }
        public static void Initialization() {
        }
    }
}
