// Stand-in for Borland.Vcl's TCustomEdit: an edit box that holds its text and selection and raises OnChange.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomEdit : TWinControl
    {
        int FSelStart, FSelLength;

        public int MaxLength;
        public bool ReadOnly;
        public bool AutoSelect = true;
        public bool AutoSize = true;
        public bool Modified;
        public char PasswordChar;
        public TNotifyEvent OnChange;

        public TCustomEdit(Component AOwner) : base(AOwner) { TabStop = true; }

        protected internal override void Changed()
        {
            FSelStart = Math.Min(FSelStart, Text.Length);
            FSelLength = Math.Min(FSelLength, Text.Length - FSelStart);
            if (OnChange != null)
                OnChange(this);
        }

        public int SelStart
        {
            get { return FSelStart; }
            set { FSelStart = Math.Max(0, Math.Min(value, Text.Length)); FSelLength = Math.Min(FSelLength, Text.Length - FSelStart); }
        }

        public int SelLength
        {
            get { return FSelLength; }
            set { FSelLength = Math.Max(0, Math.Min(value, Text.Length - FSelStart)); }
        }

        public string SelText
        {
            get { return Text.Substring(FSelStart, FSelLength); }
            set
            {
                string S = value ?? "";
                int Start = FSelStart;
                Text = Text.Substring(0, Start) + S + Text.Substring(Start + FSelLength);
                FSelStart = Start + S.Length;
                FSelLength = 0;
            }
        }

        public void SelectAll()
        {
            FSelStart = 0;
            FSelLength = Text.Length;
        }

        public virtual void Clear() { Text = ""; }
    }
}
