// Stand-in for the DevExpress type DevExpress.Xpf.Bars.GalleryItemGroup (vendor library, not served).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

namespace DevExpress.Xpf.Bars {
    /// <summary>A group of gallery items.</summary>
    [ContentProperty("Items")]
    public class GalleryItemGroup : FrameworkContentElement {
        public ObservableCollection<GalleryItem> Items { get; } = new ObservableCollection<GalleryItem>();
    }
}
