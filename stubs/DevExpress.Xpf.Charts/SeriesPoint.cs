// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.SeriesPoint.
using DevExpress.Charts.Native;
namespace DevExpress.Xpf.Charts {
    public class SeriesPoint : ChartDependencyObject, ISeriesPoint {
        public Series Series { get; set; }
        internal static SeriesPoint GetSeriesPoint(ISeriesPoint point) {
            return point as SeriesPoint;
        }
        protected override ChartDependencyObject CreateObject() {
            return new SeriesPoint();
        }
    }
}
