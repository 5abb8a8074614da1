// Stand-in for Borland.Vcl's TPopupMenu: the pop-up menu a control names; no menu is shown.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPopupMenu : Component
    {
        public void Popup(int X, int Y)
        {
        }
    }
}
