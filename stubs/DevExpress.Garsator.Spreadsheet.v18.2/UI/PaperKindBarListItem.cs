// Stand-in for the DevExpress type DevExpress.Garsator.Spreadsheet.UI.PaperKindBarListItem (vendor library, not served).
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Spreadsheet.UI {
    /// <summary>A ribbon item of the spreadsheet; with no spreadsheet engine it offers no choices.</summary>
    public class PaperKindBarListItem : BarItem {
    }
}
