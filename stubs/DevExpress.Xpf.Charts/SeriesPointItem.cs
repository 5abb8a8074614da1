// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.SeriesPointItem.
using DevExpress.Charts.Native;
namespace DevExpress.Xpf.Charts {
    public class SeriesPointItem {
        public RefinedPoint RefinedPoint { get; set; }
    }
}
