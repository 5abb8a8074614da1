// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.ShowPropertiesMode.
namespace DevExpress.Xpf.PropertyGrid {
    public enum ShowPropertiesMode {
        Categorized,
        Alphabetical
    }
}
