// Stand-in for the DevExpress type DevExpress.Garsator.Editors.EditMode (vendor library, not served).
namespace DevExpress.Garsator.Editors {
    /// <summary>Whether an editor stands alone or sits in a grid cell (active or not).</summary>
    public enum EditMode {
        Standalone,
        InplaceActive,
        InplaceInactive
    }
}
