// Stand-in for the DevExpress type DevExpress.Garsator.Bars.BarContainerType (vendor library, not served).
namespace DevExpress.Garsator.Bars {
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
