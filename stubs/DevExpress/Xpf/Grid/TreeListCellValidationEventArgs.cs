// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListCellValidationEventArgs (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    /// <summary>A tree cell value being validated before it is posted to the row.</summary>
    public class TreeListCellValidationEventArgs : GridCellValidationEventArgs {
        public TreeListCellValidationEventArgs(object value, object row, ColumnBase column, TreeListNode node) : base(value, row, column) { Node = node; }
        public TreeListNode Node { get; }
        /// <summary>Sets the error shown for the cell (null or empty: none).</summary>
        public void SetError(object errorContent) { ErrorContent = errorContent; }
    }
}
