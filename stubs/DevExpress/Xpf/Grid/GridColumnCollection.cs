// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridColumnCollection (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    using System.Collections.ObjectModel;
    using System.Linq;
    /// <summary>The columns of a grid, also found by field name.</summary>
    public class GridColumnCollection : ObservableCollection<GridColumn> {
        public GridColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
    }
}
