// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.ChartControl.
using System.Windows.Controls;
namespace DevExpress.Xpf.Charts {
    public class ChartControl : Control {
        public Diagram Diagram { get; set; }
    }
}
