// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridCellValidationEventArgs (vendor library, not served).
using System;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>A cell value being validated before it is posted to the row.</summary>
    public class GridCellValidationEventArgs : RoutedEventArgs {
        public GridCellValidationEventArgs(object value, object row, ColumnBase column) { Value = value; Row = row; Column = column; }
        public object Value { get; }
        public object Row { get; }
        public ColumnBase Column { get; }
        public bool IsValid { get; set; } = true;
        public object ErrorContent { get; set; }
    }
}
