// Stand-in for Borland.Vcl's TComboBox: an edit box with a drop-down list; choosing an item sets its text. OnChange is the user's typing, so code that sets Text or ItemIndex raises none.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TComboBox : TCustomListControl
    {
        int FSelStart, FSelLength;

        public TComboBoxStyle Style = TComboBoxStyle.csDropDown;
        public bool DroppedDown;
        public int MaxLength;
        public int DropDownCount = 8;
        public TNotifyEvent OnChange;
        public TNotifyEvent OnSelect;

        public TComboBox(Component AOwner) : base(AOwner) { }

        public override int ItemIndex
        {
            get { return base.ItemIndex; }
            set
            {
                base.ItemIndex = value;
                base.Text = value >= 0 ? FItems[value] : "";
            }
        }

        public int SelStart
        {
            get { return FSelStart; }
            set { FSelStart = Math.Max(0, Math.Min(value, Text.Length)); }
        }

        public int SelLength
        {
            get { return FSelLength; }
            set { FSelLength = Math.Max(0, Math.Min(value, Text.Length - FSelStart)); }
        }

        public void SelectAll()
        {
            FSelStart = 0;
            FSelLength = Text.Length;
        }
    }
}
