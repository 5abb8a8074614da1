// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.AxisCoordinate.
using System.ComponentModel;
namespace DevExpress.Garsator.Charts {
    public abstract class AxisCoordinate : ChartDependencyObject, INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
        internal ChartControl Chart { get; set; }
        internal object ActualAxisValue { get; set; }
        internal Axis2D ActualAxis { get; set; }
        internal void CompleteDeserializing() {
        }
    }
}
