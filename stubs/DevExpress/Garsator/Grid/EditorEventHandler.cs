// Stand-in for the DevExpress type DevExpress.Garsator.Grid.EditorEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Grid {
    public delegate void EditorEventHandler(object sender, EditorEventArgs e);
}
