/*
 * Two item display modes, default or header, with default listed first.
 */
namespace DevExpress.Xpf.Accordion {
    public enum ItemDisplayMode {
        Default,
        Header
    }
}
