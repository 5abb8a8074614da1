// Stand-in for the rest of the vendor assembly DevExpress.Garsator.PropertyGrid: type DevExpress.Garsator.PropertyGrid.RowDataBase.
namespace DevExpress.Garsator.PropertyGrid {
    /// <summary>A row of the property grid: the path of the property it shows.</summary>
    public class RowDataBase {
        public RowDataBase(string path) { Path = path; }
        public string Path { get; }
    }
}
