// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Annotation.
using System.Windows.Controls;
namespace DevExpress.Xpf.Charts {
    public class Annotation : Control {
        public ChartControl Chart { get; set; }
        public AnnotationShapePosition ActualShapePosition { get; set; }
        public bool ActualLabelMode { get; set; }
        public double Angle { get; set; }
    }
}
