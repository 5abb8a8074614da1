// Stand-in for the DevExpress type DevExpress.Xpf.Grid.SelectedItemChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>The previous and the new selected item of a grid (the selected item is the current one, so these are also current-item change args).</summary>
    public class SelectedItemChangedEventArgs : CurrentItemChangedEventArgs {
        public SelectedItemChangedEventArgs(object oldItem, object newItem) : base(oldItem, newItem) { }
    }
}
