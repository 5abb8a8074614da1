// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Ribbon: type DevExpress.Garsator.Ribbon.BarButtonGroup.
using System.Windows.Markup;
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Ribbon {
    /// <summary>Bar items shown side by side as one group.</summary>
    [ContentProperty("Items")]
    public class BarButtonGroup : BarItem {
        public BarItemCollection Items { get; } = new BarItemCollection();
    }
}
