/*
 * Two outcomes for clicking a collapsed item: show its items, or select.
 */
namespace DevExpress.Xpf.Accordion {
    public enum CollapsedItemClickAction {
        ShowItems,
        Select
    }
}
