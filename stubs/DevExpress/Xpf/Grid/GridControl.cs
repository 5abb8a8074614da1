// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>A data grid: ItemsSource shown through View (a table view by default), with its columns and filter.</summary>
    public class GridControl : DataControlBase {
        /// <summary>Raised for the values of unbound columns (UnboundType set) of a table view: IsGetData to show a cell, IsSetData to post one.</summary>
        public event EventHandler<GridColumnDataEventArgs> CustomUnboundColumnData;
        internal object RaiseCustomUnboundColumnData(GridColumnDataEventArgs e) { CustomUnboundColumnData?.Invoke(this, e); return e.Value; }
        public GridControl() { Columns.CollectionChanged += (s, e) => OnColumnsChanged(); }
        internal override IEnumerable<ColumnBase> ColumnList { get { return Columns; } }
        /// <summary>Row handle of a row of the source list (rows keep their list order: the handle is the index).</summary>
        public int GetRowHandleByListIndex(int listIndex) { return listIndex; }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public ClipboardCopyMode ClipboardCopyMode { get; set; }
        /// <summary>The text of FilterCriteria ("" when none); setting it sets FilterCriteria to the criterion read (CriteriaOperator.Parse: null or "" clears it, a form not read throws FormatException).</summary>
        public string FilterString { get { return FilterCriteria?.ToString() ?? ""; } set { FilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(value); } }
        protected override DataViewBase CreateDefaultView() {
            return new TableView();
        }
    }
}
