// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.CrosshairMarkerItem.
using System.Windows.Media;
namespace DevExpress.Xpf.Charts {
    public class CrosshairMarkerItem {
        public CrosshairMarkerItem(object owner, Brush markerStroke, Brush markerFill, LineStyle lineStyle) {
            Owner = owner;
            MarkerStroke = markerStroke;
            MarkerFill = markerFill;
            LineStyle = lineStyle;
        }
        public object Owner { get; private set; }
        public Brush MarkerStroke { get; private set; }
        public Brush MarkerFill { get; private set; }
        public LineStyle LineStyle { get; private set; }
    }
}
