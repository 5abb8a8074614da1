// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.PropertyGridView.
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.PropertyGrid {
    /// <summary>The rows view of a property grid and its reset/add/remove item commands (no editor rows are built).</summary>
    public class PropertyGridView : Control {
        public object SelectedItem { get; set; }
        protected virtual void OnResetCommandExecuted(object sender, ExecutedRoutedEventArgs e) { }
        protected virtual void OnRemoveItemCommandExecuted(object sender, ExecutedRoutedEventArgs e) { }
        protected virtual void OnAddItemCommandExecuted(object sender, ExecutedRoutedEventArgs e) { }
    }
}
