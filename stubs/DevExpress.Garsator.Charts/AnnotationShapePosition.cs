// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.AnnotationShapePosition.

namespace DevExpress.Garsator.Charts {
    public abstract class AnnotationShapePosition : ChartDependencyObject {
    }
}
