// Stand-in for the DevExpress type DevExpress.Garsator.Grid.CopyingToClipboardEventArgs (vendor library, not served).
using System.Windows;

namespace DevExpress.Garsator.Grid {
    /// <summary>Raised before a grid copies its selection to the clipboard; Handled stops the grid's own copy.</summary>
    public class CopyingToClipboardEventArgs : RoutedEventArgs {
    }
}
