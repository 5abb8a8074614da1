// Stand-in for the DevExpress type DevExpress.Xpf.Docking.TabbedGroup (vendor library, not served).
namespace DevExpress.Xpf.Docking {
    /// <summary>A group of layout items shown as tabs (here: the items of a layout group; SelectedTabIndex picks the shown one).</summary>
    public class TabbedGroup : LayoutGroup {
    }
}
