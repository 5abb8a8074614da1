using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A button bound to a model address: it can be pressed only while a model stands at the
    /// address (View and Address), and follows the model's coming and going.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TMvButton : TButton, IMvControl
    {
        internal TView FView;
        internal string FAddress = "";

        public TMvButton(Component AOwner) : base(AOwner)
        {
        }

        public TView View
        {
            get { return FView; }
            set
            {
                if (FView == value)
                    return;
                if (FView != null)
                    FView.UnregisterControl(this);
                FView = value;
                Bind();
            }
        }

        public string Address
        {
            get { return FAddress; }
            set
            {
                FAddress = value ?? "";
                Bind();
            }
        }

        void Bind()
        {
            if (FView != null && (ComponentState & TComponentState.csDesigning) == 0)
                FView.RegisterControl(this, FAddress);
        }

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            Enabled = FView != null && FView.GetModel(FView.ConcatAddress(FAddress)) != null;
        }

        public void SetValueToModel()
        {
        }

        public void StopEditing()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (FView != null)
                FView.UnregisterControl(this);
            FView = null;
            base.Dispose(disposing);
        }
    }
}
