// Stand-in for the DevExpress enum DevExpress.Xpf.Bars.BarItemAutoSizeMode (vendor library, not served).
namespace DevExpress.Xpf.Bars {
    /// <summary>How a bar item takes the bar's width.</summary>
    public enum BarItemAutoSizeMode {
        None,
        Content,
        Fill
    }
}
