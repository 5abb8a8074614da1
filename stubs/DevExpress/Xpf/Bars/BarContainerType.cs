// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarContainerType (vendor library, not served).
namespace DevExpress.Xpf.Bars {
    /// <summary>The side of the BarManager a bar docks to.</summary>
    public enum BarContainerType {
        None,
        Top,
        Left,
        Right,
        Bottom,
        Floating
    }
}
