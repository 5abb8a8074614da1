// Stand-in for the DevExpress type DevExpress.Xpf.Docking.LayoutGroup (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Docking {
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows.Controls;
    using System.Windows.Markup;
    /// <summary>A group of layout items shown side by side (in a panel that is its content).</summary>
    [ContentProperty("Items")]
    public class LayoutGroup : BaseLayoutItem {
        readonly StackPanel panel = new StackPanel();
        public LayoutGroup() {
            Items.CollectionChanged += (s, e) => OnItemsChanged(e);
            InitContent();
        }
        public ObservableCollection<BaseLayoutItem> Items { get; } = new ObservableCollection<BaseLayoutItem>();
        public Orientation Orientation { get { return panel.Orientation; } set { panel.Orientation = value; } }
        public virtual int SelectedTabIndex { get; set; }
        public void Add(BaseLayoutItem item) { Items.Add(item); }
        protected virtual void InitContent() { Content = panel; }
        protected virtual void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
            panel.Children.Clear();
            foreach(var item in Items) panel.Children.Add(item);
        }
    }
}
