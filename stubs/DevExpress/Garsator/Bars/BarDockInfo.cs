// Stand-in for the DevExpress type DevExpress.Garsator.Bars.BarDockInfo (vendor library, not served).
namespace DevExpress.Garsator.Bars {
    /// <summary>Where a Bar docks.</summary>
    public class BarDockInfo {
        public BarContainerType ContainerType { get; set; }
    }
}
