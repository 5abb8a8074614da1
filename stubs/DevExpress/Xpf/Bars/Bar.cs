// Stand-in for the DevExpress type DevExpress.Xpf.Bars.Bar (vendor library, not served).
using System.Windows;
namespace DevExpress.Xpf.Bars {
    /// <summary>A toolbar of a BarManager: its caption, where it docks and its items.</summary>
    public class Bar : FrameworkContentElement {
        public string Caption { get; set; }
        public BarDockInfo DockInfo { get; set; }
        public BarItemCollection Items { get; } = new BarItemCollection();
    }
}
