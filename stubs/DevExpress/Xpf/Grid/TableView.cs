// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TableView (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    using System.Linq;
    /// <summary>A view that shows the rows as a table.</summary>
    public class TableView : GridViewBase, ITableView {
        /// <summary>Raised to validate a cell's new value before it is posted.</summary>
        public event EventHandler<GridCellValidationEventArgs> ValidateCell;
        internal override GridCellValidationEventArgs RaiseValidateCell(object item, object row, ColumnBase column, object value) {
            var e = new GridCellValidationEventArgs(value, row, column);
            ValidateCell?.Invoke(this, e);
            return e;
        }
        public bool ShowCheckBoxSelectorColumn { get; set; }
        public bool ShowSearchPanelCloseButton { get; set; } = true;
        public bool AllowGrouping { get; set; } = true;
        public double CheckBoxSelectorColumnWidth { get; set; }
        public DataViewBase ViewBase { get { return this; } }
        /// <summary>The handle of this view's row drawn around the element (-1: none, also for another grid's row).</summary>
        public IDataViewHitInfo CalcHitInfo(DependencyObject d) { return new TableViewHitInfo(RowHandleAt(d)); }
        public double IndicatorWidth { get; set; }
        public DataTemplate RowIndicatorContentTemplate { get; set; }
        public DataTemplate EditFormTemplate { get; set; }
        public EditFormShowMode EditFormShowMode { get; set; }
        public EditFormPostMode EditFormPostMode { get; set; }
        public bool ShowEditFormOnDoubleClick { get; set; }
        public bool ShowEditFormOnEnterKey { get; set; }
        public int EditFormColumnCount { get; set; }
        public bool AutoWidth { get; set; }
        public bool UseEvenRowBackground { get; set; }
        /// <summary>Adds a new row to the grid's list; its handle is the new-item row handle.</summary>
        public void AddNewRow() {
            var list = Grid?.ItemsSource as IList;
            var type = list?.GetType().GetGenericArguments().FirstOrDefault();
            if(list == null || type == null) return;
            var row = Activator.CreateInstance(type);
            list.Add(row);
            Grid.CurrentItem = row;
        }
    }
}
