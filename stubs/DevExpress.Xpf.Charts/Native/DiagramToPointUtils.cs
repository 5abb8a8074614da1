// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Native.DiagramToPointUtils.
using DevExpress.Charts.Native;
namespace DevExpress.Xpf.Charts.Native {
    public static class DiagramToPointUtils {
        public static object CheckValue(object value, ActualScaleType scaleType) {
            return value;
        }
    }
}
