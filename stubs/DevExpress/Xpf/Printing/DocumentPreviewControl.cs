// Stand-in for the DevExpress type DevExpress.Xpf.Printing.DocumentPreviewControl (vendor print preview, not served; no renderer).
using System.Windows.Controls;

namespace DevExpress.Xpf.Printing {
    /// <summary>Shows the pages of its document source; the stand-in has no page renderer and shows nothing.</summary>
    public class DocumentPreviewControl : Control {
        public object DocumentSource { get; set; }
    }
}
