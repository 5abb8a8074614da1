// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.CircularSeriesBase2D.

namespace DevExpress.Xpf.Charts {
    public abstract class CircularSeriesBase2D : Series {
    }
}
