/*
 * Side on which the collapse popup is placed: right or left.
 */
namespace DevExpress.Xpf.Accordion {
    public enum CollapsePopupPlacement {
        Right,
        Left
    }
}
