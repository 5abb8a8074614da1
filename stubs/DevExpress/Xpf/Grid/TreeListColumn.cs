// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListColumn (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid {
    public class TreeListColumn : ColumnBase {
    }
}
