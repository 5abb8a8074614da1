/*
 * Selection modes: none, or a single item at a time.
 */
namespace DevExpress.Xpf.Accordion {
    public enum SelectionMode {
        None,
        Single
    }
}
