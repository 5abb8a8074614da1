// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListNodeBase (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    /// <summary>What every tree list node has: the row it shows.</summary>
    public abstract class TreeListNodeBase {
        public object Content { get; set; }
        /// <summary>Expands this node and every node under it.</summary>
        public abstract void ExpandAll();
    }
}
