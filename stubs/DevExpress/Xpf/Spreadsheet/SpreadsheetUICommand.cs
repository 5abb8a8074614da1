// Stand-in for the DevExpress type DevExpress.Xpf.Spreadsheet.SpreadsheetUICommand (vendor spreadsheet commands, not served; the spreadsheet engine is not rebuilt).
namespace DevExpress.Xpf.Spreadsheet {
    /// <summary>Source of the spreadsheet's ribbon commands; with no spreadsheet engine it offers none (the ribbon's command bindings stay empty).</summary>
    public class SpreadsheetUICommand {
    }
}
