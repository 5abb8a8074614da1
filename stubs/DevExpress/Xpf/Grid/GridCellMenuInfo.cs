// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridCellMenuInfo (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    /// <summary>A context menu shown for a data cell.</summary>
    public class GridCellMenuInfo : GridMenuInfo {
        public GridCellMenuInfo(DataViewBase view) : base(view, GridMenuType.RowCell) {
        }
    }
}
