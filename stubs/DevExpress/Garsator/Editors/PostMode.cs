// Stand-in for the DevExpress type DevExpress.Garsator.Editors.PostMode (vendor library, not served).
namespace DevExpress.Garsator.Editors {
    /// <summary>When an editor posts its value: at once, or once the edit is committed.</summary>
    public enum PostMode { Immediate, Delayed }
}
