// Stand-in for the DevExpress type DevExpress.Xpf.Bars.Gallery (vendor library, not served).
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Markup;

namespace DevExpress.Xpf.Bars {
    /// <summary>Groups of gallery items.</summary>
    [ContentProperty("Groups")]
    public class Gallery : FrameworkContentElement {
        public ObservableCollection<GalleryItemGroup> Groups { get; } = new ObservableCollection<GalleryItemGroup>();
    }
}
