// Stand-in for the DevExpress type DevExpress.Xpf.LayoutControl.LayoutGroup (vendor library, not served).
namespace DevExpress.Xpf.LayoutControl {
    /// <summary>A group of layout items, stacked in its Orientation, with a header shown as its View says.</summary>
    public class LayoutGroup : System.Windows.Controls.StackPanel {
        public System.Windows.Thickness Padding { get { return Margin; } set { Margin = value; } }
        public object Header { get; set; }
        public LayoutGroupView View { get; set; }
    }
}
