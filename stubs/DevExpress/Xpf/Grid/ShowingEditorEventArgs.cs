// Stand-in for the DevExpress type DevExpress.Xpf.Grid.ShowingEditorEventArgs (vendor library, not served).
using System.ComponentModel;
namespace DevExpress.Xpf.Grid {
    /// <summary>A cell editor about to open: the handler may change the column's editor or cancel.</summary>
    public class ShowingEditorEventArgs : CancelEventArgs {
        public ShowingEditorEventArgs(object row, ColumnBase column) { Row = row; Column = column; }
        public object Row { get; }
        public ColumnBase Column { get; }
    }
}
