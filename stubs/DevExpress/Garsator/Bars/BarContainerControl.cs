// Stand-in for DevExpress.Garsator.Bars.BarContainerControl (DevExpress is not served): a panel that holds bars.
using System.Windows.Controls;

namespace DevExpress.Garsator.Bars
{
    public class BarContainerControl : ItemsControl
    {
    }
}
