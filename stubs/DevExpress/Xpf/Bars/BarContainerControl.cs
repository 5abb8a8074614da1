// Stand-in for DevExpress.Xpf.Bars.BarContainerControl (DevExpress is not served): a panel that holds bars.
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars
{
    public class BarContainerControl : ItemsControl
    {
    }
}
