using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A check box bound to a boolean model (TBoolMd). With AllowGrayed an undefined model shows
    /// grayed, and a grayed box leaves the model undefined. A click writes the new state to the model.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TMvCheckBox : TCheckBox, IMvControl
    {
        internal readonly TMvControlLink FLink;

        /// <summary>The unit's initialisation (column handler, check images, date handler) runs before the first control is made.</summary>
        static TMvCheckBox()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
        }

        public TMvCheckBox(Component AOwner) : base(AOwner)
        {
            FLink = new TMvControlLink(this);
        }

        public TView View
        {
            get { return FLink.View; }
            set { FLink.View = value; }
        }

        public string Address
        {
            get { return FLink.Address; }
            set { FLink.Address = value; }
        }

        /// <summary>Binds the control to AView (or, without one, to its view) anew, after the view's base address changed.</summary>
        public void ReconnectToView([System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(null)] TView AView)
        {
            FLink.Reconnect(AView);
        }

        TMd GetModel()
        {
            return FLink.GetModel();
        }

        protected internal virtual void GetValueFromModel()
        {
            TBoolMd m = GetModel() as TBoolMd;
            if (m == null)
                State = TCheckBoxState.cbUnchecked;
            else if (!m.Defined && AllowGrayed)
                State = TCheckBoxState.cbGrayed;
            else
                State = m.Value ? TCheckBoxState.cbChecked : TCheckBoxState.cbUnchecked;
        }

        public virtual void SetValueToModel()
        {
            TMd m = GetModel();
            if (m is TBoolMd)
            {
                TBoolMd b = m as TBoolMd;
                if (State == TCheckBoxState.cbGrayed)
                    b.Defined = false;
                else
                {
                    b.Value = Checked;
                    b.Defined = true;
                }
            }
            else if (m != null)
                FLink.WrongModelType();
        }

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            GetValueFromModel();
        }

        public virtual void StopEditing()
        {
        }

        public override void Click()
        {
            base.Click();
            if ((ComponentState & TComponentState.csDesigning) == 0)
                SetValueToModel();
        }

        protected override void Dispose(bool disposing)
        {
            FLink.Unbind();
            base.Dispose(disposing);
        }
    }
}
