// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.Axis2D.
using System.Windows.Controls;
using DevExpress.Charts.Native;
namespace DevExpress.Garsator.Charts {
    public class Axis2D : Control {
        public AxisScaleTypeMap ScaleMap { get; set; }
        internal double CalcAxisValue(Pane pane, double internalValue) {
            return internalValue;
        }
    }
}
