// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.AnnotationLayout.
using System.Windows;
namespace DevExpress.Xpf.Charts {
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
