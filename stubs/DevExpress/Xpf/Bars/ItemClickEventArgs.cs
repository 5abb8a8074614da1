// Stand-in for the DevExpress type DevExpress.Xpf.Bars.ItemClickEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    /// <summary>The item that was clicked.</summary>
    public class ItemClickEventArgs : RoutedEventArgs {
        public BarItem Item { get; }
        /// <summary>The clicked link of the item (null when the item ran without a link).</summary>
        public BarItemLink Link { get; set; }
        public ItemClickEventArgs(BarItem item) { Item = item; }
    }
}
