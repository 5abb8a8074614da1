// Stand-in for the DevExpress type DevExpress.Garsator.Grid.CurrentItemChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Grid {
    public class CurrentItemChangedEventArgs : EventArgs {
        public CurrentItemChangedEventArgs(object oldItem, object newItem) {
            OldItem = oldItem;
            NewItem = newItem;
        }
        public object OldItem { get; private set; }
        public object NewItem { get; private set; }
    }
}
