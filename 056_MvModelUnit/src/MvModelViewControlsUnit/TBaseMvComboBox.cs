using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A combo box bound to a model: View and Address name the model it shows. It shows the model
    /// when bound and when the model changes while the user is not in it, and writes the chosen or
    /// typed value back when the user leaves it.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public abstract class TBaseMvComboBox : TComboBox, IMvControl
    {
        internal TView FView;
        internal string FAddress = "";

        protected TBaseMvComboBox(Component AOwner) : base(AOwner)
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

        /// <summary>The model this control is bound to, or nil.</summary>
        protected internal TMd GetModel()
        {
            return FView != null ? FView.GetModel(FView.ConcatAddress(FAddress)) : null;
        }

        protected internal void WrongModelType()
        {
            TMEPMessages.ErrMsg(TErrMsgKind.emError, 0, "Wrong model type at this address " + FView.ConcatAddress(FAddress).GetAsString(), "", "");
        }

        protected internal abstract void GetValueFromModel();

        protected internal abstract void SetValueToModel();

        void IMvControl.SetValueToModel()
        {
            SetValueToModel();
        }

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            if (!Focused())
                GetValueFromModel();
        }

        public virtual void StopEditing()
        {
            if ((ComponentState & TComponentState.csDesigning) == 0)
                SetValueToModel();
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
