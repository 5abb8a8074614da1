// Stand-in for the DevExpress type DevExpress.Garsator.Grid.TreeList.TreeListEditorEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Grid.TreeList {
    public delegate void TreeListEditorEventHandler(object sender, TreeListEditorEventArgs e);
}
