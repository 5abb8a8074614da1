// Stand-in for the DevExpress type DevExpress.Xpf.Bars.GalleryControl (vendor library, not served).
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Bars {
    /// <summary>A control that shows a gallery.</summary>
    [ContentProperty("Gallery")]
    public class GalleryControl : Control {
        public Gallery Gallery { get; set; }
    }
}
