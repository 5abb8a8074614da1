/*
 * Loads an xlsx workbook embedded as an application resource, writes "Hello!!" into cell A1 of its
 * first worksheet, saves the changed workbook into memory, and exposes it as a document source for
 * a spreadsheet view or print preview to bind to. All the work runs once in the constructor, and
 * setting DocumentSource raises change notification through SetProperty.
 */
using DevExpress.Mvvm;
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Spreadsheet;
using System;
using System.IO;
using System.Windows;
using System.Windows.Resources;

namespace DevExpressSpreadSheetTest.ViewModels
{
    public class SpreadsheetViewModel : ViewModelBase
    {
        SpreadsheetDocumentSource _documentSource;

        public SpreadsheetDocumentSource DocumentSource
        {
            get
            {
                return _documentSource;
            }
            private set
            {
                // SetProperty stores the value and notifies bindings only when the new source
                // differs from the current one.
                SetProperty(ref _documentSource, value, () => DocumentSource);
            }
        }

        public SpreadsheetViewModel()
        {
            StreamResourceInfo stream = Application.GetResourceStream(new Uri("DevExpressSpreadSheetTest;component/Resources/ExcelTest.xlsx", UriKind.Relative));

            var workbook = new Workbook();
            workbook.LoadDocument(stream.Stream, DocumentFormat.Xlsx);
            workbook.Worksheets[0].Cells["A1"].SetValue("Hello!!");
            MemoryStream memoryStrem = new MemoryStream();
            {
                workbook.SaveDocument(memoryStrem, DocumentFormat.Xlsx);
                // SaveDocument leaves the position at the end of the written data, so rewinding is
                // needed or the source would read an empty stream.
                memoryStrem.Position = 0;
                // The stream stays open because the source reads it later, when the viewer or
                // preview loads the document.
                DocumentSource = new SpreadsheetDocumentSource(memoryStrem, DocumentFormat.Xlsx);
            }
        }
    }
}
