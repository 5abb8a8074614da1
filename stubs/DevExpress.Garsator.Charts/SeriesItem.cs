// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.SeriesItem.
using System.Collections.Generic;
namespace DevExpress.Garsator.Charts {
    public class SeriesItem {
        internal List<SeriesPointItem> GetAndFillPointItems(SeriesPoint seriesPoint) {
            return new List<SeriesPointItem>();
        }
    }
}
