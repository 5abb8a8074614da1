// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.IndicatorPoint.

namespace DevExpress.Garsator.Charts {
    public class IndicatorPoint {
        public Indicator Indicator { get; set; }
    }
}
