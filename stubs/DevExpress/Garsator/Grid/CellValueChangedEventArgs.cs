// Stand-in for the DevExpress type DevExpress.Garsator.Grid.CellValueChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    /// <summary>A cell whose value was changed by the user.</summary>
    public class CellValueChangedEventArgs : RoutedEventArgs {
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
    }
}
