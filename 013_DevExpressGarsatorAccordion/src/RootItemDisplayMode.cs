/*
 * Two ways to present root items: as a group or as an item.
 */
namespace DevExpress.Xpf.Accordion {
    public enum RootItemDisplayMode {
        Group,
        Item,
    }
}
