// Stand-in for the DevExpress type DevExpress.Garsator.Grid.DataControlBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace DevExpress.Garsator.Grid {
    public abstract class DataControlBase : Control {
        DataViewBase view;
        public DataViewBase View {
            get {
                if (view == null) {
                    view = CreateDefaultView();
                    OnViewChanged(null, view);
                    ApplyNewView();
                }
                return view;
            }
            set {
                DataViewBase oldValue = view;
                view = value;
                OnViewChanged(oldValue, value);
            }
        }
        public object ItemsSource { get; set; }
        public MultiSelectMode SelectionMode { get; set; }
        public bool DesignTimeShowSampleData { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowLoadingPanel { get; set; }
        public object CurrentItem { get; set; }
        public object SelectedItem { get; set; }
        public IList SelectedItems { get; set; }
        public event CurrentItemChangedEventHandler CurrentItemChanged;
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
        public void BeginDataUpdate() {
        }
        public void EndDataUpdate() {
        }
        public void RefreshData() {
        }
        public object GetRow(int rowHandle) {
            IList list = ItemsSource as IList;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }
    }
}
