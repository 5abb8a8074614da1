// Stand-in for the DevExpress type DevExpress.Garsator.Bars.BarItemSeparator (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Bars {
    /// <summary>A separator between bar items.</summary>
    public class BarItemSeparator : BarItem {
    }
}
