using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// An edit box bound to a model: View and Address name the model it shows. It shows the model's
    /// value when bound and whenever the model changes while the user is not typing in it, and
    /// writes the typed text back when the user leaves it or presses Enter.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public abstract class TBaseMvEdit : TCustomEdit, IMvControl
    {
        internal TView FView;
        internal string FAddress = "";

        protected TBaseMvEdit(Component AOwner) : base(AOwner)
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

        /// <summary>Tells the user that the bound address holds a model of another type.</summary>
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

        /// <summary>A change of the model is shown unless the user is typing in the control.</summary>
        public virtual void ModelChanged(IObserverMessage Msg)
        {
            if (!Focused())
                GetValueFromModel();
        }

        /// <summary>Writes what the user typed to the model.</summary>
        public virtual void StopEditing()
        {
            if (!ReadOnly && (ComponentState & TComponentState.csDesigning) == 0)
                SetValueToModel();
        }

        protected internal override void DoExit()
        {
            base.DoExit();
            StopEditing();
        }

        protected internal override void KeyPress(ref char Key)
        {
            base.KeyPress(ref Key);
            if (Key == '\r')
            {
                Key = '\x0';
                StopEditing();
            }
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
