using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A label that shows a model's value as its caption (View and Address name the model); it
    /// follows the model's changes and writes nothing back.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public abstract class TBaseMvLabel : TLabel, IMvControl
    {
        internal TView FView;
        internal string FAddress = "";

        protected TBaseMvLabel(Component AOwner) : base(AOwner)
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

        /// <summary>Binds the control to AView (or, without one, to its view) anew, after the view's base address changed.</summary>
        public void ReconnectToView([System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(null)] TView AView)
        {
            if (AView != null && AView != FView)
                View = AView;
            else
                Bind();
        }

        void Bind()
        {
            if (FView != null && (ComponentState & TComponentState.csDesigning) == 0)
                FView.RegisterControl(this, FAddress);
        }

        protected internal TMd GetModel()
        {
            return FView != null ? FView.GetModel(FView.ConcatAddress(FAddress)) : null;
        }

        /// <summary>The caption for the model (nil when there is none at the address).</summary>
        protected internal abstract string GetText(TMd Md);

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            Caption = GetText(GetModel());
        }

        public void SetValueToModel()
        {
        }

        public void StopEditing()
        {
        }

        public bool Focused()
        {
            return false;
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
