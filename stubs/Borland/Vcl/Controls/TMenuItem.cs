// Stand-in for Borland.Vcl's TMenuItem: a menu entry with sub-items that raises OnClick.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TMenuItem : Component
    {
        readonly List<TMenuItem> FItems = new List<TMenuItem>();

        public string Caption = "";
        public bool Enabled = true;
        public bool Visible = true;
        public bool Checked;
        public TNotifyEvent OnClick;

        public TMenuItem(Component AOwner) { if (AOwner != null) TComponentHelper.Create(this, AOwner); }

        public int Count { get { return FItems.Count; } }
        public TMenuItem get_Items(int Index) { return FItems[Index]; }
        public void Add(TMenuItem Item) { FItems.Add(Item); }

        public virtual void Click()
        {
            if (Enabled && OnClick != null)
                OnClick(this);
        }
    }
}
