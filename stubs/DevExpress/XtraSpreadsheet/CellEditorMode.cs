// Stand-in for the DevExpress type DevExpress.XtraSpreadsheet.CellEditorMode (vendor library, not served).
namespace DevExpress.XtraSpreadsheet {
    public enum CellEditorMode {
        Edit,
        Enter,
        EditInCell
    }
}
