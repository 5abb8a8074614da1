// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.XYSeries2D.

namespace DevExpress.Garsator.Charts {
    public class XYSeries2D : Series {
        public Pane ActualPane { get; set; }
    }
}
