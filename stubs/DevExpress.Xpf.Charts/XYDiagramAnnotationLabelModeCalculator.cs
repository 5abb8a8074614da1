// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.XYDiagramAnnotationLabelModeCalculator.
using System.Windows;
namespace DevExpress.Xpf.Charts {
    public class XYDiagramAnnotationLabelModeCalculator {
        public XYDiagramAnnotationLabelModeCalculator(Pane pane, Rect annotationsRect) {
        }
        public AnnotationLayout CalculateLayout(double connectorAngle, double connectorLength, double annotationAngle, bool labelMode, Size annotationSize, Point anchorPoint, Rect viewport) {
            return new AnnotationLayout(anchorPoint, new Thickness(), true);
        }
    }
}
