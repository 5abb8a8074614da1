// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.RelativePosition.

namespace DevExpress.Garsator.Charts {
    public class RelativePosition : AnnotationShapePosition {
        public double Angle { get; set; }
        public double ConnectorLength { get; set; }
        protected override ChartDependencyObject CreateObject() {
            return new RelativePosition();
        }
    }
}
