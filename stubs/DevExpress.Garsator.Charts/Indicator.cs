// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.Indicator.
using System.Windows.Controls;
namespace DevExpress.Garsator.Charts {
    public class Indicator : Control {
        public LineStyle LineStyle { get; set; }
    }
}
