/*
 * Starts, in a set order, the units the page settings frame relies on. These are the Delphi
 * runtime, the standard VCL units, the tree-node data unit, the XML interface unit, the document
 * generator utilities, the page settings data unit, the stream unit and the XML style manager. All
 * the work is done in the static constructor, which ends by calling the empty Initialization hook.
 */
namespace DGDPageSettingsFrameUnit.Units {
    using System.Windows.Forms;
    using System.Drawing;
    using Borland.Vcl;

    public sealed class DGDPageSettingsFrameUnit {
        static DGDPageSettingsFrameUnit() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDPageSettingsFrameUnit).TypeHandle);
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
            // By the time the project units from here on are started, the VCL units listed above
            // have already been started through this constructor.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeNodeDataUnit.Units.TreeNodeDataUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DocumentGeneratorUtilsUnit.Units.DocumentGeneratorUtilsUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeNodePageSettingsDataUnit.Units.TreeNodePageSettingsDataUnit).TypeHandle);
            // Starting DGDStreamUnit here also runs its own list, which repeats several units from
            // this one. The repeats cost nothing, because a class constructor runs at most once
            // per type.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDStreamUnit.Units.DGDStreamUnit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLStyleManagerUnit.Units.NjXMLStyleManagerUnit).TypeHandle);
            Initialization();
        }
        /// <summary>
        /// Called from the static constructor only after every unit listed there has been started.
        /// It does nothing yet.
        /// </summary>
        public static void Initialization() {
        }
    }
}
