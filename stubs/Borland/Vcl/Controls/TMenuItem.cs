// Stand-in for Borland.Vcl's TMenuItem (Menus): a menu entry with a caption, a check mark, a click handler and sub-items; nothing is drawn.
using System.Collections.Generic;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TMenuItem : Component
    {
        readonly List<TMenuItem> FItems = new List<TMenuItem>();
        TMenuItem FParent;

        public string Caption = "";
        public bool Checked;
        public bool Enabled = true;
        public bool Visible = true;
        public TNotifyEvent OnClick;

        public TMenuItem(Component AOwner) { }

        public int Count { get { return FItems.Count; } }

        public TMenuItem this[int Index] { get { return FItems[Index]; } }

        public TMenuItem Parent { get { return FParent; } }

        public void Add(TMenuItem Item)
        {
            Item.FParent = this;
            FItems.Add(Item);
        }

        public void Clear()
        {
            foreach (TMenuItem Item in FItems)
                Item.FParent = null;
            FItems.Clear();
        }

        /// <summary>Chooses the entry, as a click on it does: raises OnClick.</summary>
        public virtual void Click()
        {
            if (Enabled && OnClick != null)
                OnClick(this);
        }
    }
}
