// Stand-in for the DevExpress type DevExpress.Xpf.Docking.AutoHideGroup (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Docking {
    /// <summary>A group of panels hidden at a side of the layout.</summary>
    public class AutoHideGroup : LayoutGroup {
    }
}
