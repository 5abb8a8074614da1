// Stand-in for the DevExpress type DevExpress.Xpf.Editors.EditMode (vendor library, not served).
namespace DevExpress.Xpf.Editors {
    /// <summary>Whether an editor stands alone or sits in a grid cell (active or not).</summary>
    public enum EditMode {
        Standalone,
        InplaceActive,
        InplaceInactive
    }
}
