// Stand-in for the rest of the vendor assembly DevExpress.Garsator.PropertyGrid: type DevExpress.Garsator.PropertyGrid.Internal.ITypeInfoImplementer.
namespace DevExpress.Garsator.PropertyGrid.Internal {
    public interface ITypeInfoImplementer {
    }
}
