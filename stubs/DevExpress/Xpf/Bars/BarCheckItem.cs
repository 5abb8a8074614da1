// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarCheckItem (vendor library, not served).
namespace DevExpress.Xpf.Bars {
    /// <summary>A bar button that stays pressed while checked.</summary>
    public class BarCheckItem : BarItem {
        public bool? IsChecked { get; set; }
    }
}
