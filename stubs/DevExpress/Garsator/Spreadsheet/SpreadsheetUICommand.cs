// Stand-in for the DevExpress type DevExpress.Garsator.Spreadsheet.SpreadsheetUICommand (vendor spreadsheet commands, not served; the spreadsheet engine is not rebuilt).
namespace DevExpress.Garsator.Spreadsheet {
    /// <summary>Source of the spreadsheet's ribbon commands; with no spreadsheet engine it offers none (the ribbon's command bindings stay empty).</summary>
    public class SpreadsheetUICommand {
    }
}
