// Stand-in for the DevExpress type DevExpress.Xpf.Grid.Native.TreeListViewBehavior (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.Native {
    public class TreeListViewBehavior : DataViewBehavior {
        public TreeListViewBehavior(TreeListView view) : base(view) {
        }
    }
}
