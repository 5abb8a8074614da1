// Stand-in for the DevExpress type DevExpress.Garsator.Core.WindowTitleAlignment (vendor library, not served).
namespace DevExpress.Garsator.Core {
    public enum WindowTitleAlignment { Left, Center }
}
