// Stand-in for the DevExpress type DevExpress.Xpf.Core.Theme (vendor library, not served).
namespace DevExpress.Xpf.Core {
    /// <summary>A named theme.</summary>
    public class Theme {
        public Theme(string name) { Name = name; }
        public string Name { get; }
        public static Theme VS2017Light { get; } = new Theme("VS2017Light");
    }
}
