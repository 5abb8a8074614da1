// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Ribbon: type DevExpress.Garsator.Ribbon.RibbonControl.
using System.Windows.Controls;

namespace DevExpress.Garsator.Ribbon {
    public class RibbonControl : Control {
    }
}
