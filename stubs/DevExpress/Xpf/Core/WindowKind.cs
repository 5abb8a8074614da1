// Stand-in for the DevExpress type DevExpress.Xpf.Core.WindowKind (vendor library, not served).
namespace DevExpress.Xpf.Core {
    public enum WindowKind { Normal, Ribbon }
}
