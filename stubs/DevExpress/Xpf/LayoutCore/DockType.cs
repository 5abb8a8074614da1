// Stand-in for the DevExpress type DevExpress.Xpf.Layout.Core.DockType (vendor library, not served).
namespace DevExpress.Xpf.Layout.Core {
    /// <summary>Where an item is docked beside its target.</summary>
    public enum DockType { None, Left, Top, Right, Bottom, Fill }
}
