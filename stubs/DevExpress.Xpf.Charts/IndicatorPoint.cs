// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.IndicatorPoint.

namespace DevExpress.Xpf.Charts {
    public class IndicatorPoint {
        public Indicator Indicator { get; set; }
    }
}
