// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.Internal.ITypeInfoImplementer.
namespace DevExpress.Xpf.PropertyGrid.Internal {
    public interface ITypeInfoImplementer {
    }
}
