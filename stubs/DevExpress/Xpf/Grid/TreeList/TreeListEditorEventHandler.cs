// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeList.TreeListEditorEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid.TreeList {
    public delegate void TreeListEditorEventHandler(object sender, TreeListEditorEventArgs e);
}
