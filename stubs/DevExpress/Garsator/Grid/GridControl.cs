// Stand-in for the DevExpress type DevExpress.Garsator.Grid.GridControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    /// <summary>A data grid: ItemsSource shown through View (a table view by default), with its columns and filter.</summary>
    public class GridControl : DataControlBase {
        /// <summary>Raised for the values of unbound columns; the stand-in draws no cells, so it is not raised.</summary>
        public event EventHandler<GridColumnDataEventArgs> CustomUnboundColumnData;
        /// <summary>Row handle of a row of the source list (rows keep their list order: the handle is the index).</summary>
        public int GetRowHandleByListIndex(int listIndex) { return listIndex; }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public ClipboardCopyMode ClipboardCopyMode { get; set; }
        public string FilterString { get; set; }
        protected override DataViewBase CreateDefaultView() {
            return new TableView();
        }
    }
}
