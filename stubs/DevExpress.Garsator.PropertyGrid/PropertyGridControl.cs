// Stand-in for the rest of the vendor assembly DevExpress.Garsator.PropertyGrid: type DevExpress.Garsator.PropertyGrid.PropertyGridControl (a plain control; no property editors are built).
using System.Windows.Controls;

namespace DevExpress.Garsator.PropertyGrid {
    public class PropertyGridControl : Control {
    }
}
