// Stand-in for the DevExpress type DevExpress.Garsator.Office.UI.BarButtonColorEditItem (vendor library, not served).
using DevExpress.Garsator.Bars;
namespace DevExpress.Garsator.Office.UI {
    /// <summary>A bar button that picks a colour for its command.</summary>
    public class BarButtonColorEditItem : BarItem {
    }
}
