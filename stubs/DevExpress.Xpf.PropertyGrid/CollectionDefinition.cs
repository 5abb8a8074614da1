// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.CollectionDefinition.
namespace DevExpress.Xpf.PropertyGrid {
    /// <summary>A collection property shown by the grid; its items use the nested definitions.</summary>
    public class CollectionDefinition : PropertyDefinition {
    }
}
