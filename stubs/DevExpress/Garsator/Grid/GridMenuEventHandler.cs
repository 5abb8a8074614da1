// Stand-in for the DevExpress delegate DevExpress.Garsator.Grid.GridMenuEventHandler (vendor library, not served).
namespace DevExpress.Garsator.Grid {
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);
}
