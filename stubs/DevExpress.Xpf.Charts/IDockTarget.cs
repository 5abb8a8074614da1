// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.IDockTarget.
using System.Windows;
namespace DevExpress.Xpf.Charts {
    public interface IDockTarget {
        Rect GetBounds();
    }
}
