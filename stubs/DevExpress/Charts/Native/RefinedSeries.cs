// Stand-in for the DevExpress type DevExpress.Charts.Native.RefinedSeries (vendor library, not served).
namespace DevExpress.Charts.Native {
    public class RefinedSeries {
        public ISeries Series { get; set; }
    }
}
