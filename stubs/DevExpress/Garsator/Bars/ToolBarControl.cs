// Stand-in for DevExpress.Garsator.Bars.ToolBarControl (DevExpress is not served): a bar that lists bar items.
using System.Windows.Controls;

namespace DevExpress.Garsator.Bars
{
    public class ToolBarControl : ItemsControl
    {
    }
}
