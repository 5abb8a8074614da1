// Stand-in for the DevExpress type DevExpress.Xpf.Spreadsheet.UI.PaperKindBarListItem (vendor library, not served).
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Spreadsheet.UI {
    /// <summary>A ribbon item of the spreadsheet; with no spreadsheet engine it offers no choices.</summary>
    public class PaperKindBarListItem : BarItem {
    }
}
