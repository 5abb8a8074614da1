// Stand-in for the DevExpress type DevExpress.Entity.Model.IEdmPropertyInfo (vendor library, not served).
namespace DevExpress.Entity.Model {
    public interface IEdmPropertyInfo {
    }
}
