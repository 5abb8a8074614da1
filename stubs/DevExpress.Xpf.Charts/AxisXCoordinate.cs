// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.AxisXCoordinate.

namespace DevExpress.Xpf.Charts {
    public class AxisXCoordinate : AxisCoordinate {
        protected override ChartDependencyObject CreateObject() {
            return new AxisXCoordinate();
        }
    }
}
