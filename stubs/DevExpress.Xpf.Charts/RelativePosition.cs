// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.RelativePosition.

namespace DevExpress.Xpf.Charts {
    public class RelativePosition : AnnotationShapePosition {
        public double Angle { get; set; }
        public double ConnectorLength { get; set; }
        protected override ChartDependencyObject CreateObject() {
            return new RelativePosition();
        }
    }
}
