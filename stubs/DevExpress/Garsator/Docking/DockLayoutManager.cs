// Stand-in for the DevExpress type DevExpress.Garsator.Docking.DockLayoutManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Docking {
    using System.Windows.Controls;
    using System.Windows.Markup;
    /// <summary>Hosts a dock layout whose root is LayoutRoot.</summary>
    [ContentProperty("LayoutRoot")]
    public class DockLayoutManager : Control {
        public LayoutGroup LayoutRoot { get; set; }
    }
}
