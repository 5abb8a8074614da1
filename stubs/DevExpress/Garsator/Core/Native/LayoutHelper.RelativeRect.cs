// Stand-in for the DevExpress type DevExpress.Garsator.Core.Native.LayoutHelper (vendor library, not served): the member the chart part calls.
using System.Windows;

namespace DevExpress.Garsator.Core.Native {
    public static partial class LayoutHelper {
        public static Rect GetRelativeElementRect(UIElement element, UIElement relativeTo) {
            return element.TransformToVisual(relativeTo).TransformBounds(new Rect(element.RenderSize));
        }
    }
}
