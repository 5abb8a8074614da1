/*
 * What can be selected: sub-items or root items, or sub-items only.
 */
namespace DevExpress.Xpf.Accordion {
    public enum SelectionUnit {
        SubItemOrRootItem,
        SubItem,
    }
}
