/*
 * Contract for an object exposing a settable AccordionVirtualizingPanel reference.
 */
namespace DevExpress.Xpf.Accordion.Native {
    public interface IVirtualizingPanelOwner {
        AccordionVirtualizingPanel VirtualizingPanel { get; set; }
    }
}
