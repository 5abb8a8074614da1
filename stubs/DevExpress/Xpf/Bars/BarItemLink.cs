// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarItemLink (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Bars {
    public class BarItemLink : FrameworkContentElement, IBarItem {
        /// <summary>Name of the bar item this link shows.</summary>
        public string BarItemName { get; set; }
        /// <summary>The control that shows this link on a bar.</summary>
        public IBarItemLinkControl LinkControl { get; set; }
    }
}
