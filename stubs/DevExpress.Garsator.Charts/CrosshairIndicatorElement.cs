// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.CrosshairIndicatorElement.

namespace DevExpress.Garsator.Charts {
    public class CrosshairIndicatorElement {
        public IndicatorPoint IndicatorPoint { get; set; }
    }
}
