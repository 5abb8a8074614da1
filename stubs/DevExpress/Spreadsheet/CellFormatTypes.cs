// Stand-in for the DevExpress types DevExpress.Spreadsheet.Alignment, SpreadsheetHorizontalAlignment, SpreadsheetFontStyle and UnderlineType (vendor library, not served): a cell's alignment and font style, kept, not drawn.
namespace DevExpress.Spreadsheet {
    public class Alignment {
        public SpreadsheetHorizontalAlignment Horizontal { get; set; }
    }
    public enum SpreadsheetHorizontalAlignment { General, Left, Center, Right }
    public enum SpreadsheetFontStyle { Regular, Bold, Italic, BoldItalic }
    public enum UnderlineType { None, Single, Double }
}
