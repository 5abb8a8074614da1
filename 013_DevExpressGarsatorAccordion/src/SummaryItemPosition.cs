/*
 * Where the summary item appears: bottom, top, or not at all.
 */
namespace DevExpress.Xpf.Accordion {
    public enum SummaryItemPosition {
        Bottom,
        Top,
        None
    }
}
