// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.SeriesPointItem.
using DevExpress.Charts.Native;
namespace DevExpress.Garsator.Charts {
    public class SeriesPointItem {
        public RefinedPoint RefinedPoint { get; set; }
    }
}
