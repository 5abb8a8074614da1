// Stand-in for the DevExpress type DevExpress.Xpf.Grid.CopyingToClipboardEventArgs (vendor library, not served).
using System.Windows;

namespace DevExpress.Xpf.Grid {
    /// <summary>Raised before a grid copies its selection to the clipboard; Handled stops the grid's own copy.</summary>
    public class CopyingToClipboardEventArgs : RoutedEventArgs {
    }
}
