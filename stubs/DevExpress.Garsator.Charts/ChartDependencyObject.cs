// Stand-in for the rest of the vendor assembly DevExpress.Garsator.Charts: type DevExpress.Garsator.Charts.ChartDependencyObject.
using System.Windows;
namespace DevExpress.Garsator.Charts {
    public abstract class ChartDependencyObject : DependencyObject {
        protected abstract ChartDependencyObject CreateObject();
    }
}
