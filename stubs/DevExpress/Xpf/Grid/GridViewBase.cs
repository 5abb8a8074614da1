// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridViewBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>Base of the table and card views: raises their editor, cell value and double-click events.</summary>
    public class GridViewBase : DataViewBase {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowGroupedColumns { get; set; }
        public event RowDoubleClickEventHandler RowDoubleClick;
        public event EditorEventHandler ShownEditor;
        public event EditorEventHandler HiddenEditor;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        internal override void OnRowDoubleClick(object item) { RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(RowHandleOf(item))); }
        internal override void OnShownEditor(object item, ColumnBase column, DevExpress.Xpf.Editors.BaseEdit editor) { ShownEditor?.Invoke(this, new EditorEventArgs(column) { Editor = editor }); }
        internal override void OnHiddenEditor(object item, ColumnBase column, DevExpress.Xpf.Editors.BaseEdit editor) { HiddenEditor?.Invoke(this, new EditorEventArgs(column) { Editor = editor }); }
        internal override void OnCellValueChanging(object item, ColumnBase column, object value) { CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(RowHandleOf(item), column as GridColumn, value) { Row = RowOf(item) }); }
        /// <summary>Raised when the user changed a cell: the row's handle and row, the column and the value.</summary>
        internal override void OnCellValueChanged(object item, ColumnBase column, object value) { CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(RowHandleOf(item), column as GridColumn, value) { Row = RowOf(item) }); }
    }
}
