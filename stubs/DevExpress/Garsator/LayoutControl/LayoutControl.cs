// Stand-in for the DevExpress type DevExpress.Garsator.LayoutControl.LayoutControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.LayoutControl {
    using System.Windows.Controls;
    /// <summary>Lays out its items one under another.</summary>
    public class LayoutControl : StackPanel {
        public Thickness Padding { get { return Margin; } set { Margin = value; } }
    }
}
