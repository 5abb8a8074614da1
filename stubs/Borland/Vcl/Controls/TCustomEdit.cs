// Stand-in for Borland.Vcl's TCustomEdit: an edit box that holds its text and raises OnChange when the text changes.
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
        public TNotifyEvent OnChange;

        public TCustomEdit(Component AOwner) : base(AOwner) { TabStop = true; }

        protected internal override void Changed()
        {
            FSelStart = 0;
            FSelLength = 0;
            if (OnChange != null)
                OnChange(this);
        }

        public void SelectAll()
        {
            FSelStart = 0;
            FSelLength = Text.Length;
        }
    }
}
