// Stand-in for the DevExpress type DevExpress.Data.TreeList.NodeChangeType (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Data.TreeList {
    public enum NodeChangeType { Content, Expand, Add, Remove }
}
