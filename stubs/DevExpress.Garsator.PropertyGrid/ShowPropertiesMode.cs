// Stand-in for the rest of the vendor assembly DevExpress.Garsator.PropertyGrid: type DevExpress.Garsator.PropertyGrid.ShowPropertiesMode.
namespace DevExpress.Garsator.PropertyGrid {
    public enum ShowPropertiesMode {
        Categorized,
        Alphabetical
    }
}
