// Stand-in for the DevExpress type DevExpress.Garsator.Core.WindowKind (vendor library, not served).
namespace DevExpress.Garsator.Core {
    public enum WindowKind { Normal, Ribbon }
}
