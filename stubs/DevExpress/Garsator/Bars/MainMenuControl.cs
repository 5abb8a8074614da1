// Stand-in for DevExpress.Garsator.Bars.MainMenuControl (DevExpress is not served): the main menu bar.
namespace DevExpress.Garsator.Bars
{
    public class MainMenuControl : ToolBarControl
    {
    }
}
