// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.Diagram.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Garsator.Charts {
    public abstract class Diagram : Control {
        readonly ObservableCollection<Series> series = new ObservableCollection<Series>();
        public ObservableCollection<Series> Series { get { return series; } }
        public ChartControl ChartControl { get; set; }
        public Panel AnnotationsPanel { get; set; }
        public Rect ActualViewport { get; set; }
    }
}
