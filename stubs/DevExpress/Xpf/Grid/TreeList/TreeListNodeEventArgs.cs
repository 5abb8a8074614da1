// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeList.TreeListNodeEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.TreeList {
    public class TreeListNodeEventArgs : EventArgs {
        public TreeListNodeEventArgs(TreeListNode node) {
            Node = node;
        }
        public TreeListNode Node { get; private set; }
    }
}
