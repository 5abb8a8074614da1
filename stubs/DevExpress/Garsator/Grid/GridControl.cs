// Stand-in for the DevExpress type DevExpress.Garsator.Grid.GridControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    using System.Windows.Controls;
    /// <summary>A data grid: ItemsSource shown through View, with its columns, selection and filter.</summary>
    public class GridControl : Control {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(GridControl), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(GridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((GridControl)d).OnSelectedItemChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), typeof(GridControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        DataViewBase view;
        public GridControl() { View = new TableView(); }
        public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        public object CurrentItem { get { return GetValue(CurrentItemProperty); } set { SetValue(CurrentItemProperty, value); } }
        public IList SelectedItems { get; set; } = new List<object>();
        public DataViewBase View {
            get { return view; }
            set {
                if(view != null) view.Grid = null;
                view = value;
                if(view != null) view.Grid = this;
            }
        }
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public ClipboardCopyMode ClipboardCopyMode { get; set; }
        public string FilterString { get; set; }
        public int DataUpdateLevel { get; private set; }
        public event SelectedItemChangedEventHandler SelectedItemChanged;
        public void RefreshData() { }
        public void BeginDataUpdate() { DataUpdateLevel++; }
        public void EndDataUpdate() { if(DataUpdateLevel > 0) DataUpdateLevel--; }
        protected virtual void OnSelectedItemChanged(object oldItem, object newItem) { SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(oldItem, newItem)); }
    }
}
