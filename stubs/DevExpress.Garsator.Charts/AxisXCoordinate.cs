// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.AxisXCoordinate.

namespace DevExpress.Garsator.Charts {
    public class AxisXCoordinate : AxisCoordinate {
        protected override ChartDependencyObject CreateObject() {
            return new AxisXCoordinate();
        }
    }
}
