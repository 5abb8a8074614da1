// Stand-in for the DevExpress type DevExpress.Garsator.LayoutControl.LayoutGroupView (vendor library, not served).
namespace DevExpress.Garsator.LayoutControl {
    public enum LayoutGroupView { Group, GroupBox, Tabs }
}
