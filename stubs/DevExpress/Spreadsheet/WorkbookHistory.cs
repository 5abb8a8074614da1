// Stand-in for the DevExpress type DevExpress.Spreadsheet.WorkbookHistory (vendor library, not served): whether undo steps are kept.
namespace DevExpress.Spreadsheet {
    public class WorkbookHistory {
        public bool IsEnabled { get; set; } = true;
    }
}
