// Stand-in for the DevExpress type DevExpress.Garsator.Spreadsheet.SpreadsheetControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Spreadsheet {
    using System.Windows.Controls;
    using DevExpress.Spreadsheet;
    /// <summary>Shows a workbook held in memory; reading and writing xlsx files needs the spreadsheet engine, which the stand-in does not have.</summary>
    public class SpreadsheetControl : Control {
        public SpreadsheetControl() { Document = new Workbook(); }
        public IWorkbook Document { get; }
        public Worksheet ActiveWorksheet { get { return ((Workbook)Document).Worksheet; } }
        public int UpdateLevel { get; private set; }
        public void BeginUpdate() { UpdateLevel++; }
        public void EndUpdate() { if(UpdateLevel > 0) UpdateLevel--; }
        /// <summary>Printing engine: not part of the stand-in, so no dialog is shown.</summary>
        public void ShowPrintDialog() { }
        class Workbook : IWorkbook {
            public Worksheet Worksheet { get; private set; } = new Worksheet();
            public void LoadDocument(string fileName) { throw new NotSupportedException("The spreadsheet engine is not available."); }
            public void SaveDocument(string fileName) { throw new NotSupportedException("The spreadsheet engine is not available."); }
        }
    }
}
