// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.Native.MathUtils.
using System;
namespace DevExpress.Garsator.Charts.Native {
    public static class MathUtils {
        public static double Degree2Radian(double degree) {
            return degree * Math.PI / 180.0;
        }
    }
}
