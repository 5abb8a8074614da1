// Stand-in for the DevExpress type DevExpress.Xpf.Grid.ColumnBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid {
    public abstract class ColumnBase : BaseColumn {
        internal int visibleIndex = -1;
        internal bool visibleIndexSet;
        /// <summary>Position among the shown columns (-1: not set, the column stands in declared order); the grid moves the column there (one beyond the last goes last) when it next orders its columns (a column added or removed, a redraw; setting it starts neither) and writes back each shown column's position.</summary>
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; visibleIndexSet = true; } }
        public GridColumnWidth Width { get; set; }
        public BaseEditSettings EditSettings { get; set; }
    }
}
