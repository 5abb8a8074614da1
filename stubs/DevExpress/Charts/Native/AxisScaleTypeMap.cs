// Stand-in for the DevExpress type DevExpress.Charts.Native.AxisScaleTypeMap (vendor library, not served).
using System;
using System.Globalization;

namespace DevExpress.Charts.Native {
    public class AxisScaleTypeMap {
        public ActualScaleType ScaleType { get; set; }
        public double NativeToInternal(object value) {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
