// Stand-in for the DevExpress type DevExpress.Spreadsheet.Workbook (vendor library, not served): a workbook held in memory (its worksheets and their cells); the spreadsheet engine that reads and writes workbook files is not available.
using System;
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
        public void SaveDocument(string fileName) { throw new NotSupportedException("The spreadsheet engine is not available."); }
        public void SaveDocument(string fileName, DocumentFormat format) { throw new NotSupportedException("The spreadsheet engine is not available."); }
        public void ExportToPdf(string fileName) { throw new NotSupportedException("The spreadsheet engine is not available."); }
    }
}
