// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.AllowExpandingMode.
namespace DevExpress.Xpf.PropertyGrid {
    public enum AllowExpandingMode {
        Default,
        Never,
        Force,
        ForceIfNoTypeConverter
    }
}
