// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarCheckItemLink (vendor library, not served).
namespace DevExpress.Xpf.Bars {
    /// <summary>A link that shows, in another place, the bar item named by BarItemName.</summary>
    public class BarCheckItemLink : BarItemLink {
    }
}
