// Stand-in for the DevExpress type DevExpress.Xpf.Grid.BaseColumn (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid {
    public abstract class BaseColumn : FrameworkContentElement {
        public string FieldName { get; set; }
        public object Header { get; set; }
    }
}
