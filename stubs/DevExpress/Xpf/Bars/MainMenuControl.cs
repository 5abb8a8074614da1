// Stand-in for DevExpress.Xpf.Bars.MainMenuControl (DevExpress is not served): the main menu bar.
namespace DevExpress.Xpf.Bars
{
    public class MainMenuControl : ToolBarControl
    {
    }
}
