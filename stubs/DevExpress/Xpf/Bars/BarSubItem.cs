// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarSubItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    using System.Collections.ObjectModel;
    /// <summary>A bar item that opens a list of items.</summary>
    [System.Windows.Markup.ContentProperty("Items")]
    public class BarSubItem : BarItem {
        public BarItemCollection Items { get; } = new BarItemCollection();
        /// <summary>Raised when the drop-down opens.</summary>
        public event System.EventHandler Popup;
        public void RaisePopup() { Popup?.Invoke(this, System.EventArgs.Empty); }
    }
}
