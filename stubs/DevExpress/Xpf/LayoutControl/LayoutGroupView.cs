// Stand-in for the DevExpress type DevExpress.Xpf.LayoutControl.LayoutGroupView (vendor library, not served).
namespace DevExpress.Xpf.LayoutControl {
    public enum LayoutGroupView { Group, GroupBox, Tabs }
}
