// Stand-in for the DevExpress type DevExpress.Xpf.Editors.PostMode (vendor library, not served).
namespace DevExpress.Xpf.Editors {
    /// <summary>When an editor posts its value: at once, or once the edit is committed.</summary>
    public enum PostMode { Immediate, Delayed }
}
