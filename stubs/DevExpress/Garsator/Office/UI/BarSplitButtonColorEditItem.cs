// Stand-in for the DevExpress type DevExpress.Garsator.Office.UI.BarSplitButtonColorEditItem (vendor library, not served).
using DevExpress.Garsator.Bars;
namespace DevExpress.Garsator.Office.UI {
    /// <summary>A bar item that picks a colour for its command.</summary>
    public class BarSplitButtonColorEditItem : BarItem {
    }
}
