// Stand-in for the item collection of a DevExpress bar sub-item (vendor library, not served).
namespace DevExpress.Xpf.Bars {
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    /// <summary>The items of a sub-item's drop-down.</summary>
    public class BarItemCollection : ObservableCollection<IBarItem> {
        public void AddRange(IEnumerable<IBarItem> items) {
            foreach(var item in items) Add(item);
        }
    }
}
