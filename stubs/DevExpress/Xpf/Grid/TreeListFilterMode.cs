// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListFilterMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    public enum TreeListFilterMode { Auto, ParentBranch, EntireBranch, Smart }
}
