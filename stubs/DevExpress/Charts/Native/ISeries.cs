// Stand-in for the DevExpress type DevExpress.Charts.Native.ISeries (vendor library, not served).
namespace DevExpress.Charts.Native {
    public interface ISeries {
    }
}
