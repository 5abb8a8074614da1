// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.Annotation.
using System.Windows.Controls;
namespace DevExpress.Garsator.Charts {
    public class Annotation : Control {
        public ChartControl Chart { get; set; }
        public AnnotationShapePosition ActualShapePosition { get; set; }
        public bool ActualLabelMode { get; set; }
        public double Angle { get; set; }
    }
}
