// Stand-in for the DevExpress type DevExpress.Garsator.Layout.Core.DockType (vendor library, not served).
namespace DevExpress.Garsator.Layout.Core {
    /// <summary>Where an item is docked beside its target.</summary>
    public enum DockType { None, Left, Top, Right, Bottom, Fill }
}
