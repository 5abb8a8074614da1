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
        internal readonly TMvControlLink FLink;

        /// <summary>The unit's initialisation (column handler, check images, date handler) runs before the first control is made.</summary>
        static TBaseMvComboBox()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
        }

        protected TBaseMvComboBox(Component AOwner) : base(AOwner)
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

        internal TView FView { get { return FLink.View; } }

        internal string FAddress { get { return FLink.Address; } }

        /// <summary>The model this control is bound to, or nil.</summary>
        protected internal TMd GetModel()
        {
            return FLink.GetModel();
        }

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
            FLink.Unbind();
            base.Dispose(disposing);
        }
    }
}
