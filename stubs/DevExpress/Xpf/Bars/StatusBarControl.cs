// Stand-in for DevExpress.Xpf.Bars.StatusBarControl (DevExpress is not served): the status bar.
namespace DevExpress.Xpf.Bars
{
    public class StatusBarControl : ToolBarControl
    {
    }
}
