// Stand-in for the DevExpress type DevExpress.Garsator.Docking.LayoutGroup (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Docking {
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows.Markup;
    /// <summary>A group of layout items shown side by side.</summary>
    [ContentProperty("Items")]
    public class LayoutGroup : BaseLayoutItem {
        public ObservableCollection<BaseLayoutItem> Items { get; } = new ObservableCollection<BaseLayoutItem>();
        public Orientation Orientation { get; set; }
        public int SelectedTabIndex { get; set; }
        public void Add(BaseLayoutItem item) { Items.Add(item); }
    }
}
