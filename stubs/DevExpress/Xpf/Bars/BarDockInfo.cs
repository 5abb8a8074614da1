// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarDockInfo (vendor library, not served).
namespace DevExpress.Xpf.Bars {
    /// <summary>Where a Bar docks.</summary>
    public class BarDockInfo {
        public BarContainerType ContainerType { get; set; }
    }
}
