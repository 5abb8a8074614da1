// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.RibbonPageGroup.
using System.Windows;
using System.Windows.Markup;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Ribbon {
    /// <summary>A group of a ribbon page: its caption and bar items (or links to them).</summary>
    [ContentProperty("Items")]
    public class RibbonPageGroup : FrameworkContentElement {
        public string Caption { get; set; }
        public BarItemCollection Items { get; } = new BarItemCollection();
    }
}
