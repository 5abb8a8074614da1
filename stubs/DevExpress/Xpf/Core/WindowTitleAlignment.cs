// Stand-in for the DevExpress type DevExpress.Xpf.Core.WindowTitleAlignment (vendor library, not served).
namespace DevExpress.Xpf.Core {
    public enum WindowTitleAlignment { Left, Center }
}
