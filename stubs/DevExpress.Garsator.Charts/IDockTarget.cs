// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.IDockTarget.
using System.Windows;
namespace DevExpress.Garsator.Charts {
    public interface IDockTarget {
        Rect GetBounds();
    }
}
