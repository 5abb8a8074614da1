// Stand-in for the DevExpress type DevExpress.Garsator.Grid.TreeListControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;

namespace DevExpress.Garsator.Grid {
    public class TreeListControl : DataControlBase {
        readonly ObservableCollection<TreeListColumn> columns = new ObservableCollection<TreeListColumn>();
        public ObservableCollection<TreeListColumn> Columns { get { return columns; } }
        public new TreeListView View {
            get { return (TreeListView)base.View; }
            set { base.View = value; }
        }
        protected override DataViewBase CreateDefaultView() {
            return new TreeListView();
        }
    }
}
