// Stand-in for the DevExpress type DevExpress.XtraSpreadsheet.CellEditorEnterValueMode (vendor library, not served).
namespace DevExpress.XtraSpreadsheet {
    public enum CellEditorEnterValueMode {
        Default,
        ActiveCell,
        SelectedCells,
        ArrayFormula,
        Cancel
    }
}
