// Stand-in for the DevExpress type DevExpress.Garsator.Grid.SelectedItemChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    /// <summary>The previous and the new selected item of a grid.</summary>
    public class SelectedItemChangedEventArgs : RoutedEventArgs {
        public object OldItem { get; }
        public object NewItem { get; }
        public SelectedItemChangedEventArgs(object oldItem, object newItem) { OldItem = oldItem; NewItem = newItem; }
    }
}
