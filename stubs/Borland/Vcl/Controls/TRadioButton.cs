// Stand-in for Borland.Vcl's TRadioButton: a radio button that holds its state; checking it unchecks the other radio buttons of its parent.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TRadioButton : TWinControl
    {
        bool FChecked;

        public TRadioButton(Component AOwner) : base(AOwner) { TabStop = true; }

        public bool Checked
        {
            get { return FChecked; }
            set
            {
                if (FChecked == value)
                    return;
                FChecked = value;
                if (value && Parent != null)
                    for (int I = 0; I < Parent.ControlCount; I++)
                    {
                        TRadioButton Other = Parent.get_Controls(I) as TRadioButton;
                        if (Other != null && Other != this)
                            Other.Checked = false;
                    }
                base.Click();
            }
        }

        public override void Click() { Checked = true; }
    }
}
