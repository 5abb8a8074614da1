// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeList.TreeListCellValueChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.TreeList {
    public class TreeListCellValueChangedEventArgs : TreeListEditorEventArgs {
        public TreeListCellValueChangedEventArgs(TreeListNode node, ColumnBase column, object value) : base(node, column) {
            Value = value;
        }
        public object Value { get; private set; }
    }
}
