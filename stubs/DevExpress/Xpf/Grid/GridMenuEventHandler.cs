// Stand-in for the DevExpress delegate DevExpress.Xpf.Grid.GridMenuEventHandler (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);
}
