// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Diagram.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.Charts {
    public abstract class Diagram : Control {
        readonly ObservableCollection<Series> series = new ObservableCollection<Series>();
        public ObservableCollection<Series> Series { get { return series; } }
        public ChartControl ChartControl { get; set; }
        public Panel AnnotationsPanel { get; set; }
        public Rect ActualViewport { get; set; }
    }
}
