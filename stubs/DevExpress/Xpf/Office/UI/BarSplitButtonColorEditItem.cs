// Stand-in for the DevExpress type DevExpress.Xpf.Office.UI.BarSplitButtonColorEditItem (vendor library, not served).
using DevExpress.Xpf.Bars;
namespace DevExpress.Xpf.Office.UI {
    /// <summary>A bar item that picks a colour for its command.</summary>
    public class BarSplitButtonColorEditItem : BarItem {
    }
}
