// Stand-in for the DevExpress type DevExpress.Garsator.Bars.BarButtonItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Bars {
    public class BarButtonItem : FrameworkContentElement {
        public bool IsVisible { get; set; } = true;
        public event RoutedEventHandler ItemClick;
        protected virtual void OnItemClick(BarItemLink link, IBarItemLinkControl linkControl) {
            ItemClick?.Invoke(this, new RoutedEventArgs());
        }
    }
}
