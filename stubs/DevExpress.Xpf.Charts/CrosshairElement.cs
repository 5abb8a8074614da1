// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.CrosshairElement.
using DevExpress.Charts.Native;
namespace DevExpress.Xpf.Charts {
    public class CrosshairElement {
        public RefinedPoint RefinedPoint { get; set; }
        public RefinedSeries RefinedSeries { get; set; }
    }
}
