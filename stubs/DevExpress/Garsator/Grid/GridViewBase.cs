// Stand-in for the DevExpress type DevExpress.Garsator.Grid.GridViewBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    /// <summary>Base of the table and card views.</summary>
    public class GridViewBase : DataViewBase {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public event RowDoubleClickEventHandler RowDoubleClick;
        public event EditorEventHandler ShownEditor;
        public event EditorEventHandler HiddenEditor;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        protected void RaiseRowDoubleClick(int rowHandle) { RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(rowHandle)); }
        /// <summary>Raised when the user changes a cell; a new row has a negative handle.</summary>
        protected void RaiseCellValueChanged(int rowHandle, GridColumn column, object value) { CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value)); }
    }
}
