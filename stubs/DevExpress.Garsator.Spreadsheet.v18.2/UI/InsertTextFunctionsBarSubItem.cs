// Stand-in for the DevExpress type DevExpress.Garsator.Spreadsheet.UI.InsertTextFunctionsBarSubItem (vendor library, not served).
using DevExpress.Garsator.Bars;

namespace DevExpress.Garsator.Spreadsheet.UI {
    /// <summary>A ribbon sub-item of the spreadsheet; with no spreadsheet engine its list stays empty.</summary>
    public class InsertTextFunctionsBarSubItem : BarSubItem {
    }
}
