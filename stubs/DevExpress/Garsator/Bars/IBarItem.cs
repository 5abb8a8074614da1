// Stand-in for DevExpress.Garsator.Bars.IBarItem (DevExpress is not served): an item shown on a bar.
namespace DevExpress.Garsator.Bars
{
    public interface IBarItem
    {
    }
}
