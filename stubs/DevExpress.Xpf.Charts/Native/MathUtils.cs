// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Native.MathUtils.
using System;
namespace DevExpress.Xpf.Charts.Native {
    public static class MathUtils {
        public static double Degree2Radian(double degree) {
            return degree * Math.PI / 180.0;
        }
    }
}
