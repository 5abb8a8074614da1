// Stand-in for the DevExpress type DevExpress.Spreadsheet.WorksheetView (vendor library, not served).
namespace DevExpress.Spreadsheet {
    /// <summary>How a worksheet is shown.</summary>
    public class WorksheetView {
        /// <summary>Rows kept in view at the top (FreezeRows).</summary>
        public int FrozenRows { get; set; }
        public bool ShowGridlines { get; set; } = true;
    }
}
