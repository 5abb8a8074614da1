/*
 * Where the expand button goes: nowhere, on the left, or on the right.
 */
namespace DevExpress.Xpf.Accordion {
    public enum ExpandButtonPosition {
        None,
        Left,
        Right
    }
}
