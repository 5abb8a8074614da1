// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.AnnotationLayout.
using System.Windows;
namespace DevExpress.Garsator.Charts {
    public class AnnotationLayout {
        public AnnotationLayout(Point position, Thickness margin, bool visible) {
            Position = position;
            Margin = margin;
            Visible = visible;
        }
        public Point Position { get; private set; }
        public Thickness Margin { get; private set; }
        public bool Visible { get; private set; }
    }
}
