// Stand-in for the DevExpress type DevExpress.Charts.Native.ActualScaleType (vendor library, not served).
namespace DevExpress.Charts.Native {
    public enum ActualScaleType { Numerical, DateTime, TimeSpan, Qualitative }
}
