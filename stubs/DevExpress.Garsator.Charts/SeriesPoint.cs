// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.SeriesPoint.
using DevExpress.Charts.Native;
namespace DevExpress.Garsator.Charts {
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
