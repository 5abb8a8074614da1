// Stand-in for Borland.Vcl's TPopupMenu and TMenuItem: a menu of items that raise OnClick.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPopupMenu : Component
    {
        public readonly TMenuItem Items = new TMenuItem(null);
        public TNotifyEvent OnPopup;

        public TPopupMenu(Component AOwner) { TComponentHelper.Create(this, AOwner); }

        public void Popup(int X, int Y)
        {
            if (OnPopup != null)
                OnPopup(this);
        }
    }
}
