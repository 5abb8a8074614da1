// Stand-in for the DevExpress type DevExpress.Garsator.Bars.BarCheckItem (vendor library, not served).
namespace DevExpress.Garsator.Bars {
    /// <summary>A bar button that stays pressed while checked.</summary>
    public class BarCheckItem : BarItem {
        public bool? IsChecked { get; set; }
    }
}
