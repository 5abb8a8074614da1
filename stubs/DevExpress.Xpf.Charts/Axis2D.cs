// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Axis2D.
using System.Windows.Controls;
using DevExpress.Charts.Native;
namespace DevExpress.Xpf.Charts {
    public class Axis2D : Control {
        public AxisScaleTypeMap ScaleMap { get; set; }
        internal double CalcAxisValue(Pane pane, double internalValue) {
            return internalValue;
        }
    }
}
