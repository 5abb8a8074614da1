// Stand-in for the DevExpress type DevExpress.Xpf.Docking.Base.SelectedItemChangedEventArgs (vendor library, not served).
using System;
namespace DevExpress.Xpf.Docking.Base {
    /// <summary>The item a group selected and the item selected before.</summary>
    public class SelectedItemChangedEventArgs : EventArgs {
        public SelectedItemChangedEventArgs(BaseLayoutItem item, BaseLayoutItem oldItem) { Item = item; OldItem = oldItem; }
        public BaseLayoutItem Item { get; }
        public BaseLayoutItem OldItem { get; }
    }
    public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);
}
