// Stand-in for the DevExpress type DevExpress.Xpf.Grid.DataControlBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace DevExpress.Xpf.Grid {
    /// <summary>Base of the grid and tree list controls: ItemsSource shown through View (which the control's template holds and which draws the rows), with the current item (also the selected item) and the selected items.</summary>
    public abstract class DataControlBase : Control {
        static DataControlBase() {
            TemplateProperty.OverrideMetadata(typeof(DataControlBase), new FrameworkPropertyMetadata(new ControlTemplate(typeof(DataControlBase)) { VisualTree = new FrameworkElementFactory(typeof(Border), "PART_View") }));
        }
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase), new PropertyMetadata(null, (d, e) => ((DataControlBase)d).OnItemsSourceChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).OnSelectedItemChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).OnCurrentItemChanged(e.OldValue, e.NewValue)));
        DataViewBase view;
        Border viewHost;
        public DataViewBase View {
            get {
                if (view == null) {
                    view = CreateDefaultView();
                    if (view != null) view.DataControl = this;
                    if (viewHost != null) viewHost.Child = view;
                    OnViewChanged(null, view);
                    ApplyNewView();
                }
                return view;
            }
            set {
                DataViewBase oldValue = view;
                if (oldValue != null) oldValue.DataControl = null;
                view = value;
                if (view != null) view.DataControl = this;
                if (viewHost != null) viewHost.Child = view;
                OnViewChanged(oldValue, value);
            }
        }
        /// <summary>The template's border holds the view, which draws the rows.</summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            viewHost = GetTemplateChild("PART_View") as Border;
            if (viewHost != null) viewHost.Child = View;
        }
        public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public MultiSelectMode SelectionMode { get; set; }
        public bool DesignTimeShowSampleData { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowLoadingPanel { get; set; }
        public object CurrentItem { get { return GetValue(CurrentItemProperty); } set { SetValue(CurrentItemProperty, value); } }
        /// <summary>The focused column.</summary>
        public ColumnBase CurrentColumn { get; set; }
        /// <summary>Value of the focused cell: the current item's field of the focused column.</summary>
        public object CurrentCellValue { get { return DataViewBase.FieldValue(CurrentItem, CurrentColumn?.FieldName); } }
        /// <summary>Raised before the grid copies its selection to the clipboard; the stand-in has no copy command, so it is not raised.</summary>
        public event EventHandler<CopyingToClipboardEventArgs> CopyingToClipboard;
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        IList selectedItems = new List<object>();
        /// <summary>The selected rows (the view's selection; a list set here is selected in the view).</summary>
        public IList SelectedItems { get { return selectedItems; } set { selectedItems = value; view?.ShowSelection(); } }
        /// <summary>Takes the rows selected in the view.</summary>
        internal void SetSelectedItems(IList rows) { selectedItems = rows; }
        public int DataUpdateLevel { get; private set; }
        public event CurrentItemChangedEventHandler CurrentItemChanged;
        public event SelectedItemChangedEventHandler SelectedItemChanged;
        protected DataControlBase() {
            Loaded += OnLoaded;
        }
        protected abstract DataViewBase CreateDefaultView();
        protected virtual void ApplyNewView() {
        }
        protected virtual void OnViewChanged(DataViewBase oldValue, DataViewBase newValue) {
        }
        protected virtual void RaiseSelectionChanged(GridSelectionChangedEventArgs e) {
        }
        protected virtual void OnLoaded(object sender, RoutedEventArgs e) {
        }
        /// <summary>The selected item is the current item: each follows the other; their bindings are updated and the view shows the row before the events are raised.</summary>
        protected virtual void OnSelectedItemChanged(object oldItem, object newItem) { OnCurrentRow(CurrentItemProperty, newItem); SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(oldItem, newItem)); SelectionChanged?.Invoke(this, EventArgs.Empty); }
        void OnCurrentRow(DependencyProperty other, object row) {
            SetCurrentValue(other, row);
            BindingOperations.GetBindingExpressionBase(this, SelectedItemProperty)?.UpdateSource();
            BindingOperations.GetBindingExpressionBase(this, CurrentItemProperty)?.UpdateSource();
            view?.OnCurrentRow(row);
        }
        /// <summary>Raised when the selection changes (raised with SelectedItemChanged).</summary>
        public event EventHandler SelectionChanged;
        DevExpress.Data.Filtering.CriteriaOperator filterCriteria;
        /// <summary>The filter of the rows: the view shows those that fit it and the search (GridControl's FilterString is its text); setting it redraws them.</summary>
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria { get { return filterCriteria; } set { filterCriteria = value; view?.OnFilterChanged(); } }
        protected virtual void OnCurrentItemChanged(object oldItem, object newItem) { OnCurrentRow(SelectedItemProperty, newItem); CurrentItemChanged?.Invoke(this, new CurrentItemChangedEventArgs(oldItem, newItem)); }
        /// <summary>The view follows the rows of a new ItemsSource and, when it is observable, its changes.</summary>
        void OnItemsSourceChanged(object oldValue, object newValue) {
            if (oldValue is INotifyCollectionChanged oldList) CollectionChangedEventManager.RemoveHandler(oldList, OnItemsChanged);
            if (newValue is INotifyCollectionChanged newList) CollectionChangedEventManager.AddHandler(newList, OnItemsChanged);
            OnDataChanged();
        }
        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e) { OnDataChanged(); }
        void OnDataChanged() { view?.OnDataChanged(); }
        /// <summary>The columns of the control (GridControl's or TreeListControl's).</summary>
        internal virtual IEnumerable<ColumnBase> ColumnList { get { return Enumerable.Empty<ColumnBase>(); } }
        /// <summary>A column was added or removed: the positions are taken again and the view redraws.</summary>
        internal void OnColumnsChanged() { OrderedColumns(); view?.ScheduleRefresh(); }
        /// <summary>The shown columns (GridColumn.Visible) in order: a column whose VisibleIndex was set goes to that position (before a column already there; past the last, it goes last), the others keep their declared order; each then gets its position as VisibleIndex.</summary>
        internal List<ColumnBase> OrderedColumns() {
            var shown = ColumnList.Select((c, i) => new { c, i }).Where(a => (a.c as GridColumn)?.Visible != false)
                .OrderBy(a => a.c.visibleIndex >= 0 ? a.c.visibleIndex : a.i).ThenBy(a => a.c.visibleIndexSet ? 0 : 1).ThenBy(a => a.i).Select(a => a.c).ToList();
            for (int i = 0; i < shown.Count; i++) { shown[i].visibleIndex = i; shown[i].visibleIndexSet = false; }
            return shown;
        }
        public void BeginDataUpdate() { DataUpdateLevel++; }
        public void EndDataUpdate() { if (DataUpdateLevel > 0) DataUpdateLevel--; if (DataUpdateLevel == 0) OnDataChanged(); }
        /// <summary>Reads the rows again and redraws them.</summary>
        public void RefreshData() {
            OnDataChanged();
        }
        /// <summary>Rows shown by the view: those of ItemsSource that fit the filter and the search (a tree's under expanded nodes).</summary>
        public int VisibleRowCount { get { return View.ShownItems().Count(); } }
        /// <summary>The handle of the row shown at a visible index.</summary>
        public int GetRowHandleByVisibleIndex(int visibleIndex) {
            var item = View.ShownItems().Skip(visibleIndex).FirstOrDefault();
            return visibleIndex >= 0 && item != null ? View.RowHandleOf(item) : int.MinValue;
        }
        public object GetRow(int rowHandle) {
            IList list = View.DataProviderBase.Rows;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }
    }
}
