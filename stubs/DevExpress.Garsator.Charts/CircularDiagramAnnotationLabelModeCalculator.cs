// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.CircularDiagramAnnotationLabelModeCalculator.
using System.Windows;
namespace DevExpress.Garsator.Charts {
    public class CircularDiagramAnnotationLabelModeCalculator {
        public CircularDiagramAnnotationLabelModeCalculator(Rect annotationsRect) {
        }
        public AnnotationLayout CalculateLayout(double connectorAngle, double connectorLength, double annotationAngle, bool labelMode, Size annotationSize, Point anchorPoint, Rect viewport) {
            return new AnnotationLayout(anchorPoint, new Thickness(), true);
        }
    }
}
