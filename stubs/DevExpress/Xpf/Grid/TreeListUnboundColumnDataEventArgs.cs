// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListUnboundColumnDataEventArgs (vendor library, not served).
using System;
namespace DevExpress.Xpf.Grid {
    /// <summary>An unbound column's cell of a tree node: the handler fills Value when IsGetData, or stores it when IsSetData.</summary>
    public class TreeListUnboundColumnDataEventArgs : EventArgs {
        public TreeListUnboundColumnDataEventArgs(TreeListNode node, ColumnBase column, bool isGetData, object value) { Node = node; Column = column; IsGetData = isGetData; Value = value; }
        public TreeListNode Node { get; }
        public ColumnBase Column { get; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }
    }
}
