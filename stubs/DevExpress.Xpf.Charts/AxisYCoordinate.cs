// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.AxisYCoordinate.

namespace DevExpress.Xpf.Charts {
    public class AxisYCoordinate : AxisCoordinate {
        protected override ChartDependencyObject CreateObject() {
            return new AxisYCoordinate();
        }
    }
}
