// Stand-in for the DevExpress type DevExpress.XtraPrinting.ImageExportOptions (vendor library, not served).
using System.Drawing.Imaging;

namespace DevExpress.XtraPrinting {
    /// <summary>How pages are exported to images: format, page range and mode.</summary>
    public class ImageExportOptions {
        public ImageExportOptions(ImageFormat format) { Format = format; }
        public ImageFormat Format { get; set; }
        public string PageRange { get; set; }
        public ImageExportMode ExportMode { get; set; }
    }
}
