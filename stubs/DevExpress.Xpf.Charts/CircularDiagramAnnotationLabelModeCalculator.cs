// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.CircularDiagramAnnotationLabelModeCalculator.
using System.Windows;
namespace DevExpress.Xpf.Charts {
    public class CircularDiagramAnnotationLabelModeCalculator {
        public CircularDiagramAnnotationLabelModeCalculator(Rect annotationsRect) {
        }
        public AnnotationLayout CalculateLayout(double connectorAngle, double connectorLength, double annotationAngle, bool labelMode, Size annotationSize, Point anchorPoint, Rect viewport) {
            return new AnnotationLayout(anchorPoint, new Thickness(), true);
        }
    }
}
