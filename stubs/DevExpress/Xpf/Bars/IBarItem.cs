// Stand-in for DevExpress.Xpf.Bars.IBarItem (DevExpress is not served): an item shown on a bar.
namespace DevExpress.Xpf.Bars
{
    public interface IBarItem
    {
    }
}
