// Stand-in for the DevExpress type DevExpress.Xpf.Grid.IDataViewHitInfo (vendor library, not served).
namespace DevExpress.Xpf.Grid {
    /// <summary>What is at a point or element of a grid view: the row handle.</summary>
    public interface IDataViewHitInfo {
        int RowHandle { get; }
        /// <summary>Whether a row is there.</summary>
        bool InRow { get; }
    }
}
