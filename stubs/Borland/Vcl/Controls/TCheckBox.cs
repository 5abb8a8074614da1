// Stand-in for Borland.Vcl's TCheckBox: a check box that holds its state and raises OnClick when it changes.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TCheckBox : TWinControl
    {
        TCheckBoxState FState;
        public bool AllowGrayed;

        public TCheckBox(Component AOwner) : base(AOwner) { TabStop = true; }

        public TCheckBoxState State
        {
            get { return FState; }
            set
            {
                if (FState == value)
                    return;
                FState = value;
                base.Click();
            }
        }

        public bool Checked
        {
            get { return FState == TCheckBoxState.cbChecked; }
            set { State = value ? TCheckBoxState.cbChecked : TCheckBoxState.cbUnchecked; }
        }

        public override void Click() { Checked = !Checked; }
    }
}
