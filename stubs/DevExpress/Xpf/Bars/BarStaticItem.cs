// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarStaticItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    /// <summary>A text or image shown on a bar.</summary>
    public class BarStaticItem : BarItem {
        public HorizontalAlignment ContentAlignment { get; set; }
        public BarItemAutoSizeMode AutoSizeMode { get; set; }
    }
}
