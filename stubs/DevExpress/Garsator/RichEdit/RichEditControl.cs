// Stand-in for the DevExpress type DevExpress.Garsator.RichEdit.RichEditControl (vendor rich-text editor, not served; the editor engine is not rebuilt).
using System.Windows.Controls;
namespace DevExpress.Garsator.RichEdit {
    /// <summary>Plain stand-in of the rich-text editor: a control with no document engine.</summary>
    public class RichEditControl : Control {
        /// <summary>The document's plain text (no document engine: the text is kept as given).</summary>
        public string Text { get; set; } = string.Empty;
    }
}
