// Stand-in for the DevExpress type DevExpress.Garsator.Grid.GridControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;

namespace DevExpress.Garsator.Grid {
    public class GridControl : DataControlBase {
        readonly ObservableCollection<GridColumn> columns = new ObservableCollection<GridColumn>();
        public ObservableCollection<GridColumn> Columns { get { return columns; } }
        protected override DataViewBase CreateDefaultView() {
            return new TableView();
        }
    }
}
