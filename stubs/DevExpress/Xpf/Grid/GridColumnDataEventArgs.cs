// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridColumnDataEventArgs (vendor library, not served).
using System;
namespace DevExpress.Xpf.Grid {
    /// <summary>An unbound column's cell: the handler fills Value when IsGetData, or stores it when IsSetData.</summary>
    public class GridColumnDataEventArgs : EventArgs {
        public GridColumnDataEventArgs(GridColumn column, int listSourceRowIndex, bool isGetData, object value) { Column = column; ListSourceRowIndex = listSourceRowIndex; IsGetData = isGetData; Value = value; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }
    }
}
