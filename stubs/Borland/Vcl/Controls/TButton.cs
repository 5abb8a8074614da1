// Stand-in for Borland.Vcl's TButton: a push button; a click sets the owning form's ModalResult to the button's, as in the VCL.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TButton : TWinControl
    {
        public bool Default;
        public bool Cancel;
        public TModalResult ModalResult;

        public TButton(Component AOwner) : base(AOwner) { TabStop = true; }

        public override void Click()
        {
            TCustomForm Form = GetParentForm();
            if (Form != null && ModalResult != (int)TModalResult.mrNone)
                Form.ModalResult = ModalResult;
            base.Click();
        }

        TCustomForm GetParentForm()
        {
            TControl C = this;
            while (C.Parent != null)
                C = C.Parent;
            return C as TCustomForm;
        }
    }
}
