// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeList.TreeListEditorEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.TreeList {
    public class TreeListEditorEventArgs : EventArgs {
        public object Editor { get; set; }
        public TreeListEditorEventArgs(TreeListNode node, ColumnBase column) {
            Node = node;
            Column = column;
        }
        public TreeListNode Node { get; private set; }
        public ColumnBase Column { get; private set; }
    }
}
