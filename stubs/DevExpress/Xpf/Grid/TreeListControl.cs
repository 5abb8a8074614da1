// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Grid {
    /// <summary>A tree list: ItemsSource shown through a tree list view, with its own columns.</summary>
    public class TreeListControl : DataControlBase {
        readonly ObservableCollection<TreeListColumn> columns = new ObservableCollection<TreeListColumn>();
        public ObservableCollection<TreeListColumn> Columns { get { return columns; } }
        public TreeListControl() { columns.CollectionChanged += (s, e) => OnColumnsChanged(); }
        internal override IEnumerable<ColumnBase> ColumnList { get { return columns; } }
        public new TreeListView View {
            get { return (TreeListView)base.View; }
            set { base.View = value; }
        }
        protected override DataViewBase CreateDefaultView() {
            return new TreeListView();
        }
    }
}
