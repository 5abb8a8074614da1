// Stand-in for the DevExpress type DevExpress.Xpf.LayoutControl.DataLayoutControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.LayoutControl {
    /// <summary>A layout control for the fields of a data object.</summary>
    public class DataLayoutControl : LayoutControl {
        /// <summary>The root group of the layout: the control's own panel.</summary>
        public LayoutControl Root { get { return this; } }
        public bool AutoGenerateItems { get; set; } = true;
        public object CurrentItem { get; set; }
    }
}
