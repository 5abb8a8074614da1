// Stand-in for the DevExpress type DevExpress.Garsator.RichEdit.RichEditUICommand (vendor rich-text editor commands, not served; the editor engine is not rebuilt).
namespace DevExpress.Garsator.RichEdit {
    /// <summary>Source of the editor's toolbar commands; with no editor engine it offers none (the bars' command bindings stay empty).</summary>
    public class RichEditUICommand {
    }
}
