// Stand-in for the DevExpress type DevExpress.Xpf.Spreadsheet.SpreadsheetDocumentSource (vendor library, not served).
using System.IO;
using DevExpress.Spreadsheet;

namespace DevExpress.Xpf.Spreadsheet {
    /// <summary>A document for a spreadsheet control to load: its stream and format.</summary>
    public class SpreadsheetDocumentSource {
        public SpreadsheetDocumentSource(Stream stream, DocumentFormat format) { Stream = stream; DocumentFormat = format; }
        public Stream Stream { get; }
        public DocumentFormat DocumentFormat { get; }
    }
}
