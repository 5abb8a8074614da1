// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.CrosshairIndicatorElement.

namespace DevExpress.Xpf.Charts {
    public class CrosshairIndicatorElement {
        public IndicatorPoint IndicatorPoint { get; set; }
    }
}
