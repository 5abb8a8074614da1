// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridMenuInfo (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    /// <summary>What a grid context menu is shown for.</summary>
    public class GridMenuInfo {
        public GridMenuInfo(DataViewBase view, GridMenuType menuType) {
            View = view;
            MenuType = menuType;
        }
        public DataViewBase View { get; }
        public GridMenuType MenuType { get; }
    }
}
