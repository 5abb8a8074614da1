// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.CircularSeriesBase2D.

namespace DevExpress.Garsator.Charts {
    public abstract class CircularSeriesBase2D : Series {
    }
}
