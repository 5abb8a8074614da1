/*
 * Starts everything the user field selection form unit relies on. That covers the Delphi runtime,
 * the VCL form and control units, the labeled line control, the XML address manager, PelviZo, the
 * user field and user field manager units, and the form service unit. The static constructor
 * starts them in that order and then calls the empty Initialization hook.
 */
namespace SelectUserFieldFormUnit.Units {
    using System.Windows.Forms;
    using System.Drawing;
    using Borland.Vcl;
    using Borland.Delphi;
    
    
    public sealed class SelectUserFieldFormUnit {
        static SelectUserFieldFormUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SelectUserFieldFormUnit).TypeHandle);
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
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LabeledLine.Units.LabeledLine).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLAddressManagerUnit.Units.NjXMLAddressManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PelviZo.Units.PelviZo).TypeHandle);
            // UserFieldUnit comes before UserFieldManagerUnit. The manager unit also starts
            // UserFieldUnit itself, so that later request returns at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldUnit.Units.UserFieldUnit).TypeHandle);
            // UserFieldManagerUnit in turn starts this unit. If this unit is touched first, that
            // nested request returns at once, because this type is already initializing on the
            // same thread. If the manager unit is touched first, this whole constructor runs
            // inside the manager's, before the manager's own Initialization.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldManagerUnit.Units.UserFieldManagerUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IDelphiFormServiceUnit.Units.IDelphiFormServiceUnit).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}
