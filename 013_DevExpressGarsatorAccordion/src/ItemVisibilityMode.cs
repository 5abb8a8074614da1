/*
 * Three item visibility modes: collapsed, visible, or showing sub-items.
 */
namespace DevExpress.Xpf.Accordion {
    public enum ItemVisibilityMode {
        Collapsed,
        Visible,
        ShowSubItems
    }
}
