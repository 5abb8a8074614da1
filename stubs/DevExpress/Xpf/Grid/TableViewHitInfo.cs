// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TableViewHitInfo (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    /// <summary>What is at a point or element of a table view.</summary>
    public class TableViewHitInfo : IDataViewHitInfo {
        public TableViewHitInfo(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
        public bool InRow { get { return RowHandle >= 0; } }
    }
}
