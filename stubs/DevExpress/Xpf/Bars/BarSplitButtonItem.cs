// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarSplitButtonItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Bars {
    public class BarSplitButtonItem : BarButtonItem {
        /// <summary>What the arrow part of the button opens.</summary>
        public IPopupControl PopupControl { get; set; }
    }
}
