// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Ribbon: type DevExpress.Garsator.Ribbon.RibbonPagesControl.
using System.Windows.Controls;

namespace DevExpress.Garsator.Ribbon {
    public class RibbonPagesControl : Control {
    }
}
