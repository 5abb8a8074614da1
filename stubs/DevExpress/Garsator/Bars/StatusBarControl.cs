// Stand-in for DevExpress.Garsator.Bars.StatusBarControl (DevExpress is not served): the status bar.
namespace DevExpress.Garsator.Bars
{
    public class StatusBarControl : ToolBarControl
    {
    }
}
