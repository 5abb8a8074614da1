// Stand-in for Borland.Vcl's TCustomEdit: an edit box that holds its text and raises OnChange when the text changes.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCustomEdit : TWinControl
    {
        int FSelStart, FSelLength;

        public int MaxLength;
        public bool ReadOnly;
        public TBorderStyle BorderStyle = TBorderStyle.bsSingle;
        public bool AutoSelect = true;
        public bool AutoSize = true;
        public TNotifyEvent OnChange;

        public TCustomEdit(Component AOwner) : base(AOwner) { TabStop = true; }

        public void Clear() { Text = ""; }

        protected internal override void Changed()
        {
            FSelStart = 0;
            FSelLength = 0;
            if (OnChange != null)
                OnChange(this);
        }

        public int SelStart
        {
            get { return FSelStart; }
            set { FSelStart = System.Math.Max(0, System.Math.Min(value, Text.Length)); FSelLength = System.Math.Min(FSelLength, Text.Length - FSelStart); }
        }

        public int SelLength
        {
            get { return FSelLength; }
            set { FSelLength = System.Math.Max(0, System.Math.Min(value, Text.Length - FSelStart)); }
        }

        /// <summary>The selected text; setting it replaces the selection and leaves the caret after the new text.</summary>
        public string SelText
        {
            get { return Text.Substring(SelStart, SelLength); }
            set
            {
                string S = Text;
                int Start = SelStart;
                Text = S.Substring(0, Start) + (value ?? "") + S.Substring(Start + SelLength);
                SelStart = Start + (value ?? "").Length;
            }
        }

        public void SelectAll()
        {
            FSelStart = 0;
            FSelLength = Text.Length;
        }
    }
}
