// Stand-in for Borland.Vcl's TControl.Show/Hide: make the control visible or hidden.
namespace Borland.Vcl
{
    public partial class TControl
    {
        public void Show()
        {
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }
    }
}
