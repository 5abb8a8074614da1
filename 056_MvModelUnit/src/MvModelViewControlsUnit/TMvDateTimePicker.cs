/*
 * Binds a date picker to a date model through a TMvControlLink. When the model changes, its date
 * is copied into the picker, and each Change of the picker writes the picked date back. If a model
 * of another type stands at the address, the link reports an error. The static constructor makes
 * sure the unit's initialisation runs before the first picker is created.
 */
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
        internal readonly TMvControlLink FLink;

        /// <summary>The unit's initialisation (column handler, check images, date handler) runs before the first control is made.</summary>
        static TMvDateTimePicker()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
        }

        public TMvDateTimePicker(Component AOwner) : base(AOwner)
        {
            FLink = new TMvControlLink(this);
        }

        public TView View
        {
            get { return FLink.View; }
            // Setting View or Address registers the control with the view through the link.
            set { FLink.View = value; }
        }

        public string Address
        {
            get { return FLink.Address; }
            set { FLink.Address = value; }
        }

        TMd GetModel()
        {
            return FLink.GetModel();
        }

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            TDateMd m = GetModel() as TDateMd;
            // If there is no date model, the picker keeps the date it already shows.
            if (m != null)
                DateTime = m.Value;
        }

        public virtual void SetValueToModel()
        {
            TMd m = GetModel();
            if (m is TDateMd)
                (m as TDateMd).Value = DateTime;
            else if (m != null)
                FLink.WrongModelType();
        }

        /// <summary>
        /// Nothing is left pending here, because every Change has already written the date.
        /// </summary>
        public virtual void StopEditing()
        {
        }

        protected internal override void Change()
        {
            // The model is written before base.Change, so handlers run by it can already read the
            // new date from the model.
            SetValueToModel();
            base.Change();
        }

        protected override void Dispose(bool disposing)
        {
            // The control is unbound before disposal, so the view no longer calls ModelChanged on
            // it.
            FLink.Unbind();
            base.Dispose(disposing);
        }
    }
}
