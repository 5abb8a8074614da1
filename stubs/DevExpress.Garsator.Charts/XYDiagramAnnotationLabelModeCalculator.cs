// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.XYDiagramAnnotationLabelModeCalculator.
using System.Windows;
namespace DevExpress.Garsator.Charts {
    public class XYDiagramAnnotationLabelModeCalculator {
        public XYDiagramAnnotationLabelModeCalculator(Pane pane, Rect annotationsRect) {
        }
        public AnnotationLayout CalculateLayout(double connectorAngle, double connectorLength, double annotationAngle, bool labelMode, Size annotationSize, Point anchorPoint, Rect viewport) {
            return new AnnotationLayout(anchorPoint, new Thickness(), true);
        }
    }
}
