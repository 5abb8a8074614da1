// Stand-in for the DevExpress type DevExpress.Xpf.Grid.CellValueChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>A cell whose value was changed by the user.</summary>
    public class CellValueChangedEventArgs : EditorEventArgs {
        /// <summary>The row object whose cell changed.</summary>
        public object Row { get; set; }
        public int RowHandle { get; }
        public object Value { get; private set; }
        public CellValueChangedEventArgs(ColumnBase column, object value) : base(column) { Value = value; }
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) : base(column) { RowHandle = rowHandle; Value = value; }
    }
}
