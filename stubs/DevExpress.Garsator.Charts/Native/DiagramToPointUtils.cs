// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.Native.DiagramToPointUtils.
using DevExpress.Charts.Native;
namespace DevExpress.Garsator.Charts.Native {
    public static class DiagramToPointUtils {
        public static object CheckValue(object value, ActualScaleType scaleType) {
            return value;
        }
    }
}
