// Stand-in for the DevExpress type DevExpress.Xpf.Printing.LegacyPrintableComponentLink (vendor printing engine, not served; no renderer).
using System.IO;
using DevExpress.XtraPrinting;

namespace DevExpress.Xpf.Printing {
    /// <summary>Builds printable pages of a component (a spreadsheet document). The stand-in has no page renderer: no pages are made and an export writes nothing.</summary>
    public class LegacyPrintableComponentLink {
        public LegacyPrintableComponentLink(object component) { Component = component; }
        public object Component { get; }
        public void CreateDocument() { }
        public void CreateDocument(bool buildPagesInBackground) { }
        public void ExportToImage(Stream stream, ImageExportOptions options) { }
    }
}
