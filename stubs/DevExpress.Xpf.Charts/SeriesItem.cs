// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.SeriesItem.
using System.Collections.Generic;
namespace DevExpress.Xpf.Charts {
    public class SeriesItem {
        internal List<SeriesPointItem> GetAndFillPointItems(SeriesPoint seriesPoint) {
            return new List<SeriesPointItem>();
        }
    }
}
