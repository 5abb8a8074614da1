/*
 * Seven visual states an accordion item can be in, default through disabled.
 */
namespace DevExpress.Xpf.Accordion {
    public enum AccordionItemState {
        Default,
        Hover,
        Pressed,
        Selected,
        SelectedInactive,
        Focused,
        Disabled
    }
}
