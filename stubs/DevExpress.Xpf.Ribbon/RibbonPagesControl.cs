// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Ribbon: type DevExpress.Xpf.Ribbon.RibbonPagesControl.
using System.Windows.Controls;

namespace DevExpress.Xpf.Ribbon {
    public class RibbonPagesControl : Control {
    }
}
