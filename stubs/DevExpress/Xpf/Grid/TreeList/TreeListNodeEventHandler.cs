// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeList.TreeListNodeEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid.TreeList {
    public delegate void TreeListNodeEventHandler(object sender, TreeListNodeEventArgs e);
}
