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
        internal readonly TMvControlLink FLink;

        /// <summary>The unit's initialisation (column handler, check images, date handler) runs before the first control is made.</summary>
        static TMvButton()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
        }

        public TMvButton(Component AOwner) : base(AOwner)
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

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            Enabled = FLink.GetModel() != null;
        }

        public void SetValueToModel()
        {
        }

        public void StopEditing()
        {
        }

        protected override void Dispose(bool disposing)
        {
            FLink.Unbind();
            base.Dispose(disposing);
        }
    }
}
