// Stand-in for the DevExpress type DevExpress.Garsator.Grid.DataControlBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace DevExpress.Garsator.Grid {
    /// <summary>Base of the grid and tree list controls: ItemsSource shown through View, with the selected and current item.</summary>
    public abstract class DataControlBase : Control {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(DataControlBase), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).OnSelectedItemChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataControlBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DataControlBase)d).OnCurrentItemChanged(e.OldValue, e.NewValue)));
        DataViewBase view;
        public DataViewBase View {
            get {
                if (view == null) {
                    view = CreateDefaultView();
                    if (view != null) view.DataControl = this;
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
                OnViewChanged(oldValue, value);
            }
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
        public object CurrentCellValue {
            get {
                var fieldName = CurrentColumn?.FieldName;
                if(CurrentItem == null || string.IsNullOrEmpty(fieldName)) return null;
                return CurrentItem.GetType().GetProperty(fieldName)?.GetValue(CurrentItem);
            }
        }
        /// <summary>Raised before the grid copies its selection to the clipboard; the stand-in has no copy command, so it is not raised.</summary>
        public event EventHandler<CopyingToClipboardEventArgs> CopyingToClipboard;
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        public IList SelectedItems { get; set; } = new List<object>();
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
        protected virtual void OnSelectedItemChanged(object oldItem, object newItem) { SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(oldItem, newItem)); SelectionChanged?.Invoke(this, EventArgs.Empty); }
        /// <summary>Raised when the selection changes (the stand-in selects one item: raised with SelectedItemChanged).</summary>
        public event EventHandler SelectionChanged;
        /// <summary>The filter of the rows (kept; the stand-in draws no rows).</summary>
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria { get; set; }
        protected virtual void OnCurrentItemChanged(object oldItem, object newItem) { CurrentItemChanged?.Invoke(this, new CurrentItemChangedEventArgs(oldItem, newItem)); }
        public void BeginDataUpdate() { DataUpdateLevel++; }
        public void EndDataUpdate() { if (DataUpdateLevel > 0) DataUpdateLevel--; }
        public void RefreshData() {
        }
        /// <summary>Rows shown: those of ItemsSource (no grouping or filtering in the stand-in).</summary>
        public int VisibleRowCount { get { return (ItemsSource as IList)?.Count ?? (ItemsSource as IEnumerable)?.Cast<object>().Count() ?? 0; } }
        /// <summary>Without grouping or filtering, the row at a visible index has that index as its handle.</summary>
        public int GetRowHandleByVisibleIndex(int visibleIndex) {
            return visibleIndex >= 0 && visibleIndex < VisibleRowCount ? visibleIndex : int.MinValue;
        }
        public object GetRow(int rowHandle) {
            IList list = ItemsSource as IList;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }
    }
}
