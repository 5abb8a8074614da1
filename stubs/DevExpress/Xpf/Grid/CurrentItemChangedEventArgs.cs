// Stand-in for the DevExpress type DevExpress.Xpf.Grid.CurrentItemChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>The previous and the new current item of a grid.</summary>
    public class CurrentItemChangedEventArgs : RoutedEventArgs {
        public object OldItem { get; }
        public object NewItem { get; }
        public CurrentItemChangedEventArgs(object oldItem, object newItem) { OldItem = oldItem; NewItem = newItem; }
    }
}
