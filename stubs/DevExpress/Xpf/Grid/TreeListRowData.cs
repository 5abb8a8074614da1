// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListRowData (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    /// <summary>A row of a tree list: the node and the data row it shows.</summary>
    public class TreeListRowData {
        public TreeListRowData(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
        public object Row { get { return Node?.Content; } }
    }
}
