// Stand-in for the DevExpress type DevExpress.Charts.Native.ISeriesPoint (vendor library, not served).
namespace DevExpress.Charts.Native {
    public interface ISeriesPoint {
    }
}
