// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Series.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Charts.Native;
namespace DevExpress.Xpf.Charts {
    public class Series : Control, ISeries {
        readonly ObservableCollection<SeriesPoint> points = new ObservableCollection<SeriesPoint>();
        public ObservableCollection<SeriesPoint> Points { get { return points; } }
        public Diagram Diagram { get; set; }
        internal SeriesItem Item { get; set; }
        public LineStyle LegendMarkerLineStyle { get; set; }
        internal Point CalculateAnnotationPoint(SeriesPoint seriesPoint) {
            return new Point();
        }
    }
}
