// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarItemSeparator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    /// <summary>A separator between bar items.</summary>
    public class BarItemSeparator : BarItem {
    }
}
