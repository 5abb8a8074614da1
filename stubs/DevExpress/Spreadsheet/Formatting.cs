// Stand-in for the DevExpress types DevExpress.Spreadsheet.Formatting, SpreadsheetFont, Fill and Borders (vendor library, not served): the values are kept, nothing is drawn.
using System.Drawing;
namespace DevExpress.Spreadsheet {
    public class Formatting {
        public SpreadsheetFont Font { get; } = new SpreadsheetFont();
        public Fill Fill { get; } = new Fill();
        public Borders Borders { get; } = new Borders();
    }
    public class SpreadsheetFont {
        public Color Color { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public double Size { get; set; }
        public string Name { get; set; }
        public SpreadsheetFontStyle FontStyle { get; set; }
        public UnderlineType UnderlineType { get; set; }
    }
    public class Fill {
        public Color BackgroundColor { get; set; }
        public PatternType PatternType { get; set; }
    }
    public class Borders {
        public Color Color { get; private set; }
        public BorderLineStyle LineStyle { get; private set; }
        public void SetAllBorders(Color color, BorderLineStyle style) { Color = color; LineStyle = style; }
    }
    /// <summary>
    /// The library lists more fill patterns and border styles than these, such as hatched fills and
    /// dash-dot borders.
    /// </summary>
    public enum PatternType { None, Solid }
    public enum BorderLineStyle { None, Thin, Medium, Thick, Dashed, Dotted, Double }
}
