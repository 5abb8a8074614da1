// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.AxisYCoordinate.

namespace DevExpress.Garsator.Charts {
    public class AxisYCoordinate : AxisCoordinate {
        protected override ChartDependencyObject CreateObject() {
            return new AxisYCoordinate();
        }
    }
}
