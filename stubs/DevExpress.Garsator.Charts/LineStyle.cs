// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.LineStyle.

namespace DevExpress.Garsator.Charts {
    public class LineStyle : ChartDependencyObject {
        protected override ChartDependencyObject CreateObject() {
            return new LineStyle();
        }
    }
}
