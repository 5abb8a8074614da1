// Stand-in for the DevExpress type DevExpress.Spreadsheet.Workbook (vendor library, not served): a workbook held in memory (its worksheets and their cells), saved as xlsx through EPPlus or as CSV or text from its cells; the spreadsheet engine that reads workbook files and renders them (PDF) is not available.
using System;
using System.Linq;
namespace DevExpress.Spreadsheet {
    public class Workbook : IWorkbook {
        public Workbook() { Worksheets.Add(new Worksheet()); }
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
        public WorksheetCollection Sheets { get { return Worksheets; } }
        /// <summary>The undo history (kept or not; the stand-in records no steps).</summary>
        public WorkbookHistory History { get; } = new WorkbookHistory();
        /// <summary>Batches changes; the stand-in draws nothing, so there is nothing to hold back.</summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void LoadDocument(string fileName) { throw new NotSupportedException("The spreadsheet engine is not available."); }
        public void SaveDocument(string fileName) { SaveDocument(fileName, DocumentFormat.Xlsx); }
        /// <summary>CSV (the first sheet's rows, values separated by commas and quoted where needed) and text (separated by tabs) from the cells; any other format as an xlsx package of every sheet's values.</summary>
        public void SaveDocument(string fileName, DocumentFormat format) {
            if(format.Value == DocumentFormat.Csv.Value || format.Value == DocumentFormat.Text.Value) {
                var sheet = Worksheets[0];
                var csv = format.Value == DocumentFormat.Csv.Value;
                Func<object, string> text = v => {
                    var t = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture) ?? "";
                    return csv ? CsvField(t) : t;
                };
                var lines = Enumerable.Range(0, sheet.LastUsedRowIndex + 1)
                    .Select(r => string.Join(csv ? "," : "\t", Enumerable.Range(0, sheet.LastUsedColumnIndex + 1).Select(c => text(sheet.GetValue(r, c)))));
                System.IO.File.WriteAllLines(fileName, lines, new System.Text.UTF8Encoding(true));
                return;
            }
            using(var package = new OfficeOpenXml.ExcelPackage()) {
                foreach(var sheet in Worksheets) {
                    var target = package.Workbook.Worksheets.Add(sheet.Name);
                    for(int r = 0; r <= sheet.LastUsedRowIndex; r++)
                        for(int c = 0; c <= sheet.LastUsedColumnIndex; c++)
                            target.Cells[r + 1, c + 1].Value = sheet.GetValue(r, c);
                }
                package.SaveAs(new System.IO.FileInfo(fileName));
            }
        }
        /// <summary>A CSV field: the text as it is, or quoted (its quotes doubled) where it holds a comma, a quote or a line break.</summary>
        internal static string CsvField(string t) { return t.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0 ? "\"" + t.Replace("\"", "\"\"") + "\"" : t; }
        public void ExportToPdf(string fileName) { throw new NotSupportedException("The spreadsheet engine is not available."); }
    }
}
