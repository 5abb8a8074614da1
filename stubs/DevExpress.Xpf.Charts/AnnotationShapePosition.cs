// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.AnnotationShapePosition.

namespace DevExpress.Xpf.Charts {
    public abstract class AnnotationShapePosition : ChartDependencyObject {
    }
}
