// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.Indicator.
using System.Windows.Controls;
namespace DevExpress.Xpf.Charts {
    public class Indicator : Control {
        public LineStyle LineStyle { get; set; }
    }
}
