// Stand-in for the DevExpress type DevExpress.Xpf.Spreadsheet.UI.InsertStatisticalFunctionsBarSubItem (vendor library, not served).
using DevExpress.Xpf.Bars;

namespace DevExpress.Xpf.Spreadsheet.UI {
    /// <summary>A ribbon sub-item of the spreadsheet; with no spreadsheet engine its list stays empty.</summary>
    public class InsertStatisticalFunctionsBarSubItem : BarSubItem {
    }
}
