// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.ChartControl.
using System.Windows.Controls;
namespace DevExpress.Garsator.Charts {
    public class ChartControl : Control {
        public Diagram Diagram { get; set; }
    }
}
