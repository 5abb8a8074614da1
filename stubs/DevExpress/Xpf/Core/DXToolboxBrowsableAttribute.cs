// Stand-in for the DevExpress type DevExpress.Xpf.Core.DXToolboxBrowsableAttribute (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>Marks whether a control shows in the designer toolbox.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DXToolboxBrowsableAttribute : Attribute {
        public bool Browsable { get; }
        public DXToolboxBrowsableAttribute(bool browsable) { Browsable = browsable; }
    }
}
