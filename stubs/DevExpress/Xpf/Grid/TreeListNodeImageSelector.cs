// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListNodeImageSelector (vendor library, not served).
using System.Windows.Media;

namespace DevExpress.Xpf.Grid {
    /// <summary>Chooses the image a tree list shows beside a node.</summary>
    public abstract class TreeListNodeImageSelector {
        public abstract ImageSource Select(TreeListRowData rowData);
    }
}
