// Stand-in for the DevExpress type DevExpress.Xpf.Docking.DocumentGroup (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Docking {
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Controls;
    /// <summary>A group of document tabs.</summary>
    public class DocumentGroup : LayoutGroup {
        /// <summary>The selected tab's item.</summary>
        public BaseLayoutItem SelectedItem { get { return SelectedTabIndex >= 0 && SelectedTabIndex < Items.Count ? Items[SelectedTabIndex] as BaseLayoutItem : null; } }
        /// <summary>
        /// ShowTabHeaders is stored, but nothing in this stub reads it, so the inner TabControl
        /// shows its tab headers even when it is false, whereas in DevExpress false hides the tab
        /// headers.
        /// </summary>
        public static readonly DependencyProperty ShowTabHeadersProperty = DependencyProperty.Register("ShowTabHeaders", typeof(bool), typeof(DocumentGroup), new PropertyMetadata(true));
        TabControl tabs;
        public bool ShowTabHeaders { get { return (bool)GetValue(ShowTabHeadersProperty); } set { SetValue(ShowTabHeadersProperty, value); } }
        public override int SelectedTabIndex { get { return tabs.SelectedIndex; } set { tabs.SelectedIndex = value; } }
        /// <summary>Raised when another tab is selected.</summary>
        public event DevExpress.Xpf.Docking.Base.SelectedItemChangedEventHandler SelectedItemChanged;
        protected override void InitContent() {
            Content = tabs = new TabControl();
            tabs.SelectionChanged += (s, e) => {
                if(e.OriginalSource != tabs) return;
                var oldItem = e.RemovedItems.Count > 0 ? (e.RemovedItems[0] as TabItem)?.Content as BaseLayoutItem : null;
                SelectedItemChanged?.Invoke(this, new DevExpress.Xpf.Docking.Base.SelectedItemChangedEventArgs(SelectedItem, oldItem));
            };
        }
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
            foreach(TabItem tab in tabs.Items) tab.Content = null;
            tabs.Items.Clear();
            foreach(var item in Items) {
                var tab = new TabItem { Content = item };
                // The header follows the caption, which XAML sets after the panel is added.
                tab.SetBinding(HeaderedContentControl.HeaderProperty, new System.Windows.Data.Binding(item.TabCaption != null ? nameof(TabCaption) : nameof(Caption)) { Source = item });
                tabs.Items.Add(tab);
            }
        }
    }
}
