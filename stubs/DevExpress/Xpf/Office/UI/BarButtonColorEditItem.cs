// Stand-in for the DevExpress type DevExpress.Xpf.Office.UI.BarButtonColorEditItem (vendor library, not served).
using DevExpress.Xpf.Bars;
namespace DevExpress.Xpf.Office.UI {
    /// <summary>A bar button that picks a colour for its command.</summary>
    public class BarButtonColorEditItem : BarItem {
    }
}
