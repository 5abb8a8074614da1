/*
 * Prepares the unit type behind the page settings form. Its static constructor starts the class
 * constructors of the Delphi runtime, the standard VCL units and three project units, in the order
 * written, and then calls the empty Initialization hook. The only other member is Initialization,
 * so calling it is what sets off this whole chain.
 */
namespace DGDPageSettingsFormUnit.Units {
    using System.Drawing;
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Vcl;
   
    public sealed class DGDPageSettingsFormUnit {
        static DGDPageSettingsFormUnit() {
            // Running this type's own class constructor from inside it returns at once, because
            // the runtime treats a type that is already initializing on the same thread as done.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDPageSettingsFormUnit).TypeHandle);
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
            // The frame unit is started before the page settings data unit. The frame unit's own
            // constructor goes on to start the stream and XML style manager units as well.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDPageSettingsFrameUnit.Units.DGDPageSettingsFrameUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeNodePageSettingsDataUnit.Units.TreeNodePageSettingsDataUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IDelphiFormServiceUnit.Units.IDelphiFormServiceUnit).TypeHandle);
            // This call runs last, so code added to Initialization can count on every unit listed
            // above having been started first.
            Initialization();
        }
        /// <summary>
        /// This hook is empty and public. If an outside call reaches a type that has not been
        /// initialized yet, the body runs twice: once from the static constructor and once for the
        /// call itself.
        /// </summary>
        public static void Initialization() {
        }
    }
}
