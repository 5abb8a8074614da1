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
        internal readonly TMvControlLink FLink;

        /// <summary>The unit's initialisation (column handler, check images, date handler) runs before the first control is made.</summary>
        static TBaseMvEdit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
        }

        protected TBaseMvEdit(Component AOwner) : base(AOwner)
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

        /// <summary>The model this control is bound to, or nil.</summary>
        protected internal TMd GetModel()
        {
            return FLink.GetModel();
        }

        /// <summary>Tells the user that the bound address holds a model of another type.</summary>
        protected internal void WrongModelType()
        {
            FLink.WrongModelType();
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
            FLink.Unbind();
            base.Dispose(disposing);
        }
    }
}
