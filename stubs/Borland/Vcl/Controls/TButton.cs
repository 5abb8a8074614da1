// Stand-in for Borland.Vcl's TButton: a push button on a form (its caption; a click with a ModalResult set gives the form that result).
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TButton : TWinControl
    {
        public TModalResult ModalResult;
        /// <summary>The button Enter presses (Default) and the one Esc presses (Cancel).</summary>
        public bool Default, Cancel;

        public TButton(Component AOwner) : base(AOwner) { }

        public override void Click()
        {
            base.Click();
            if (ModalResult != TModalResult.mrNone)
            {
                TWinControl Form = Parent;
                while (Form != null && !(Form is TCustomForm))
                    Form = Form.Parent;
                if (Form != null)
                    ((TCustomForm)Form).ModalResult = ModalResult;
            }
        }
    }
}
