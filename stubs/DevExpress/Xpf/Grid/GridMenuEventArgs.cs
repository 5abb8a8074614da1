// Stand-in for the DevExpress type DevExpress.Xpf.Grid.GridMenuEventArgs (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    using DevExpress.Xpf.Bars;
    /// <summary>A grid context menu about to show; handlers add their items to Customizations.</summary>
    public class GridMenuEventArgs : System.EventArgs {
        public GridMenuEventArgs(GridMenuInfo menuInfo) {
            MenuInfo = menuInfo;
        }
        public GridMenuInfo MenuInfo { get; }
        public GridMenuType MenuType { get { return MenuInfo.MenuType; } }
        public BarItemCollection Customizations { get; } = new BarItemCollection();
    }
}
