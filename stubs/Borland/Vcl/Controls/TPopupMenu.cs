// Stand-in for Borland.Vcl's TPopupMenu: the pop-up menu a control names, with its entries; no menu is shown.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TPopupMenu : Component
    {
        readonly TMenuItem FItems;

        public TNotifyEvent OnPopup;

        public TPopupMenu() { FItems = new TMenuItem(this); }

        public TPopupMenu(Component AOwner) : this() { }

        public TMenuItem Items { get { return FItems; } }

        /// <summary>Pops the menu up at the screen point: raises OnPopup; the entries wait for a choice (TMenuItem.Click).</summary>
        public virtual void Popup(int X, int Y)
        {
            if (OnPopup != null)
                OnPopup(this);
        }
    }
}
