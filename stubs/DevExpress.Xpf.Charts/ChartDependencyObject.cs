// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Charts: type DevExpress.Xpf.Charts.ChartDependencyObject.
using System.Windows;
namespace DevExpress.Xpf.Charts {
    public abstract class ChartDependencyObject : DependencyObject {
        protected abstract ChartDependencyObject CreateObject();
    }
}
