// Stand-in for Borland.Vcl's TCustomListControl: a control with a list of items and a selected index.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomListControl : TWinControl
    {
        readonly TStringList FItems = new TStringList();
        int FItemIndex = -1;

        public TCustomListControl(Component AOwner) : base(AOwner) { TabStop = true; }

        public TStrings Items { get { return FItems; } }

        public virtual int ItemIndex
        {
            get { return FItemIndex < FItems.Count ? FItemIndex : -1; }
            set
            {
                if (value < -1 || value >= FItems.Count)
                    throw new ArgumentOutOfRangeException("ItemIndex");
                FItemIndex = value;
            }
        }

        /// <summary>Adds the item with the object it stands for.</summary>
        public virtual void AddItem(string Item, object AObject)
        {
            FItems.AddObject(Item, AObject);
        }

        public void Clear()
        {
            FItems.Clear();
            FItemIndex = -1;
        }
    }
}
