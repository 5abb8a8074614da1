// Stand-in for the rest of the vendor assembly DevExpress.Garsator.PropertyGrid: type DevExpress.Garsator.PropertyGrid.AllowExpandingMode.
namespace DevExpress.Garsator.PropertyGrid {
    public enum AllowExpandingMode {
        Default,
        Never,
        Force,
        ForceIfNoTypeConverter
    }
}
