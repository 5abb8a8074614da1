// Stand-in for the DevExpress type DevExpress.Xpf.LayoutControl.LayoutControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.LayoutControl {
    using System.Windows.Controls;
    /// <summary>The root group of a layout: lays out its items one under another.</summary>
    public class LayoutControl : LayoutGroup {
    }
}
