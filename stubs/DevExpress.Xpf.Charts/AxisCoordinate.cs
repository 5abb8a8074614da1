// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.AxisCoordinate.
using System.ComponentModel;
namespace DevExpress.Xpf.Charts {
    public abstract class AxisCoordinate : ChartDependencyObject, INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        internal ChartControl Chart { get; set; }
        internal object ActualAxisValue { get; set; }
        internal Axis2D ActualAxis { get; set; }
        internal void CompleteDeserializing() {
        }
    }
}
