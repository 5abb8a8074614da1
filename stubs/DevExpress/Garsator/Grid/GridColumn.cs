// Stand-in for the DevExpress type DevExpress.Garsator.Grid.GridColumn (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    using DevExpress.Garsator.Editors.Settings;
    /// <summary>A column of a grid: the row field it shows and the editor settings it edits with.</summary>
    public class GridColumn : DependencyObject {
        public string FieldName { get; set; }
        public object Header { get; set; }
        public BaseEditSettings EditSettings { get; set; }
        public FixedStyle Fixed { get; set; }
        public bool Visible { get; set; } = true;
    }
}
