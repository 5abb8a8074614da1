// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.CellValueChangedEventArgs.
using System;

namespace DevExpress.Xpf.PropertyGrid {
    /// <summary>A property's value was changed in the grid: the row, and the old and new values.</summary>
    public class CellValueChangedEventArgs : EventArgs {
        public CellValueChangedEventArgs(RowDataBase row, object oldValue, object newValue) { Row = row; OldValue = oldValue; NewValue = newValue; }
        public RowDataBase Row { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }
}
