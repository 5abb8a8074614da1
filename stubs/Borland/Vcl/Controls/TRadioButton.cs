// Stand-in for Borland.Vcl's TRadioButton: a radio button that holds its caption and Checked state; checking it unchecks its siblings.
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
                        if (Parent.get_Controls(I) != this && Parent.get_Controls(I) is TRadioButton)
                            ((TRadioButton)Parent.get_Controls(I)).Checked = false;
                base.Click();
            }
        }

        public override void Click() { Checked = true; }
    }
}
