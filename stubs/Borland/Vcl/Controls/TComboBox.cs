// Stand-in for Borland.Vcl's TComboBox: an edit box with a drop-down list; choosing an item sets its text.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TComboBox : TCustomListControl
    {
        int FSelStart, FSelLength;

        public TComboBoxStyle Style = TComboBoxStyle.csDropDown;
        /// <summary>
        /// Only a field here, so setting it to true opens no list, whereas in the VCL it drops the
        /// list down.
        /// </summary>
        public bool DroppedDown;
        public int MaxLength;
        public TNotifyEvent OnChange;

        public TComboBox(Component AOwner) : base(AOwner) { }

        public new TStrings Items
        {
            get { return base.Items; }
            set { base.Items.Assign(value); }
        }

        public new int ItemIndex
        {
            get { return base.ItemIndex; }
            set
            {
                base.ItemIndex = value;
                Text = value >= 0 ? base.Items[value] : "";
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
    }
}
