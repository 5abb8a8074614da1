using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>A date picker bound to a date model (TDateMd): shows its date, writes the picked date back.</summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TMvDateTimePicker : TDateTimePicker, IMvControl
    {
        internal TView FView;
        internal string FAddress = "";

        public TMvDateTimePicker(Component AOwner) : base(AOwner)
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

        TMd GetModel()
        {
            return FView != null ? FView.GetModel(FView.ConcatAddress(FAddress)) : null;
        }

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            TDateMd m = GetModel() as TDateMd;
            if (m != null)
                DateTime = m.Value;
        }

        public virtual void SetValueToModel()
        {
            TMd m = GetModel();
            if (m is TDateMd)
                (m as TDateMd).Value = DateTime;
            else if (m != null)
                TMEPMessages.ErrMsg(TErrMsgKind.emError, 0, "Wrong model type at this address " + FView.ConcatAddress(FAddress).GetAsString(), "", "");
        }

        public virtual void StopEditing()
        {
        }

        protected internal override void Change()
        {
            SetValueToModel();
            base.Change();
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
