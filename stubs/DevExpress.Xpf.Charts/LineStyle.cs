// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.LineStyle.

namespace DevExpress.Xpf.Charts {
    public class LineStyle : ChartDependencyObject {
        protected override ChartDependencyObject CreateObject() {
            return new LineStyle();
        }
    }
}
