/*
 * Three kinds of accordion item: root item, sub-item, or wrapper.
 */
namespace DevExpress.Xpf.Accordion {
    public enum AccordionItemType {
        RootItem,
        SubItem,
        Wrapper,
    }
}
