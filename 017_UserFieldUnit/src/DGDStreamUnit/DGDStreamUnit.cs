/*
 * Declares two callback signatures, each taking a node as a plain Object and returning a bool. It
 * also declares a unit class whose static constructor only starts the units it depends on. That
 * class has no Initialization method, so its constructor ends once the last dependency has been
 * started.
 */
namespace DGDStreamUnit {
    using System;

    /// <summary>
    /// Handlers receive the node untyped and must cast it before use. The attribute records
    /// DGDStreamUnit as the owning unit name.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("DGDStreamUnit")]
    public delegate bool TOnCanShowDocumentEvent(Object Node);
    /// <summary>
    /// This has the same parameter list and result as TOnCanShowDocumentEvent. A method that fits
    /// one fits the other, but an instance of one delegate type cannot be assigned to the other
    /// without wrapping it.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("DGDStreamUnit")]
    public delegate bool TOnShowDocumentEvent(Object Node);
}

namespace DGDStreamUnit.Units {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Borland.Vcl;


    public sealed class DGDStreamUnit {
        /// <summary>
        /// Starts all dependencies in the order written. TreeNodeDataUnit and
        /// DocumentGeneratorUtilsUnit come after the VCL units and before the page settings data
        /// unit and the XML style manager.
        /// </summary>
        static DGDStreamUnit() {System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DGDStreamUnit).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeNodeDataUnit.Units.TreeNodeDataUnit).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DocumentGeneratorUtilsUnit.Units.DocumentGeneratorUtilsUnit).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TreeNodePageSettingsDataUnit.Units.TreeNodePageSettingsDataUnit).TypeHandle); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NjXMLStyleManagerUnit.Units.NjXMLStyleManagerUnit).TypeHandle); }
    }
}
