// Stand-in for the rest of the vendor assembly DevExpress.Garsator.PropertyGrid: type DevExpress.Garsator.PropertyGrid.CollectionDefinition.
namespace DevExpress.Garsator.PropertyGrid {
    /// <summary>A collection property shown by the grid; its items use the nested definitions.</summary>
    public class CollectionDefinition : PropertyDefinition {
    }
}
