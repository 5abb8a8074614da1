// Stand-in for the DevExpress type DevExpress.Xpf.RichEdit.RichEditControl (vendor rich-text editor, not served; the editor engine is not rebuilt).
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.RichEdit {
    /// <summary>Plain stand-in of the rich-text editor: a multi-line text box; its Text is the typed text (no formatting).</summary>
    public class RichEditControl : TextBox {
        public RichEditControl() {
            AcceptsReturn = true;
            TextWrapping = TextWrapping.Wrap;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }
    }
}
