// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.BarButtonGroup.
using System.Windows.Markup;
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Ribbon {
    /// <summary>Bar items shown side by side as one group.</summary>
    [ContentProperty("Items")]
    public class BarButtonGroup : BarItem {
        public BarItemCollection Items { get; } = new BarItemCollection();
    }
}
