// Stand-in for the DevExpress type DevExpress.Charts.Native.RefinedPoint (vendor library, not served).
namespace DevExpress.Charts.Native {
    public class RefinedPoint {
        public ISeriesPoint SeriesPoint { get; set; }
    }
}
