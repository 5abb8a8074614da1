// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.CrosshairElement.
using DevExpress.Charts.Native;
namespace DevExpress.Garsator.Charts {
    public class CrosshairElement {
        public RefinedPoint RefinedPoint { get; set; }
        public RefinedSeries RefinedSeries { get; set; }
    }
}
