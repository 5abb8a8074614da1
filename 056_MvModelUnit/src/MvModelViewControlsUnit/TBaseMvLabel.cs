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
        internal readonly TMvControlLink FLink;

        /// <summary>The unit's initialisation (column handler, check images, date handler) runs before the first control is made.</summary>
        static TBaseMvLabel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
        }

        protected TBaseMvLabel(Component AOwner) : base(AOwner)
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

        protected internal TMd GetModel()
        {
            return FLink.GetModel();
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
            FLink.Unbind();
            base.Dispose(disposing);
        }
    }
}
