// Stand-in for the DevExpress type DevExpress.Xpf.RichEdit.RichEditUICommand (vendor rich-text editor commands, not served; the editor engine is not rebuilt).
namespace DevExpress.Xpf.RichEdit {
    /// <summary>Source of the editor's toolbar commands; with no editor engine it offers none (the bars' command bindings stay empty).</summary>
    public class RichEditUICommand {
    }
}
