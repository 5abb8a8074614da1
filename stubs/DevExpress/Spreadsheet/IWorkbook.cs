// Stand-in for the DevExpress type DevExpress.Spreadsheet.IWorkbook (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Spreadsheet {
    /// <summary>A workbook: its worksheets and how it is loaded and saved.</summary>
    public interface IWorkbook {
        void LoadDocument(string fileName);
        void SaveDocument(string fileName);
        void SaveDocument(string fileName, DocumentFormat format);
        void ExportToPdf(string fileName);
        /// <summary>The workbook's worksheets.</summary>
        WorksheetCollection Sheets { get; }
    }
}
