// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Pane.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace DevExpress.Xpf.Charts {
    public class Pane : Control, IDockTarget {
        public Rect Viewport { get; set; }
        public bool Rotated { get; set; }
        Rect IDockTarget.GetBounds() {
            return LayoutInformation.GetLayoutSlot(this);
        }
    }
}
