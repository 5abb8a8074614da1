// Stand-in for the DevExpress type DevExpress.Garsator.Grid.ColumnBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Garsator.Editors.Settings;

namespace DevExpress.Garsator.Grid {
    public abstract class ColumnBase : BaseColumn {
        public int VisibleIndex { get; set; }
        public GridColumnWidth Width { get; set; }
        public BaseEditSettings EditSettings { get; set; }
    }
}
