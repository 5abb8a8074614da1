// Stand-in for the DevExpress enum DevExpress.Xpf.Grid.GridMenuType (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    /// <summary>Which part of the grid a context menu is shown for.</summary>
    public enum GridMenuType {
        Column,
        RowCell
    }
}
