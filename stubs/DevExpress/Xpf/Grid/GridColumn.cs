// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridColumn (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>A column of a grid: the row field it shows (FieldName) and the editor settings it edits with (EditSettings).</summary>
    public class GridColumn : ColumnBase {
        public DevExpress.Utils.DefaultBoolean AllowEditing { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public DevExpress.Utils.DefaultBoolean AllowColumnFiltering { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public DataTemplate HeaderTemplate { get; set; }
        public object HeaderToolTip { get; set; }
        public FixedStyle Fixed { get; set; }
        public bool Visible { get; set; } = true;
        public bool ReadOnly { get; set; }
        /// <summary>Type of an unbound column's values (Bound: the column shows a row field).</summary>
        public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
    }
}
