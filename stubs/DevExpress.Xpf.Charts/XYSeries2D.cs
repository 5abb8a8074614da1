// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.XYSeries2D.

namespace DevExpress.Xpf.Charts {
    public class XYSeries2D : Series {
        public Pane ActualPane { get; set; }
    }
}
