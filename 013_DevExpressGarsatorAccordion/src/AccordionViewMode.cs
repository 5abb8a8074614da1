/*
 * Two display modes for the accordion: accordion or navigation pane.
 */
namespace DevExpress.Xpf.Accordion {
    public enum AccordionViewMode {
        Accordion,
        NavigationPane
    }
}
