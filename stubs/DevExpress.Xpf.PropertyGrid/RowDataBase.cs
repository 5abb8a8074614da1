// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.RowDataBase.
namespace DevExpress.Xpf.PropertyGrid {
    /// <summary>A row of the property grid: the path of the property it shows.</summary>
    public class RowDataBase {
        public RowDataBase(string path) { Path = path; }
        public string Path { get; }
    }
}
