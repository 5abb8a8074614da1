// Stand-in for the DevExpress type DevExpress.Garsator.Grid.TreeListCellValueChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    /// <summary>A cell of a tree list node whose value was changed by the user.</summary>
    public class TreeListCellValueChangedEventArgs : CellValueChangedEventArgs {
        public TreeListNode Node { get; }
        public TreeListCellValueChangedEventArgs(TreeListNode node, GridColumn column, object value) : base(node == null ? int.MinValue : node.RowHandle, column, value) { Node = node; }
    }
}
