using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvViewUnit;

namespace MvModelViewControlsUnit
{
    /// <summary>
    /// A memo bound to a string model (TStrMd): shows the model's text, and writes the typed text
    /// back when the user leaves it.
    /// </summary>
    [TUnitName("MvModelViewControlsUnit")]
    public class TMvMemo : TMemo, IMvControl
    {
        internal readonly TMvControlLink FLink;
        internal TMemoOptions FOptions;

        /// <summary>The unit's initialisation (column handler, check images, date handler) runs before the first control is made.</summary>
        static TMvMemo()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvModelViewControlsUnit).TypeHandle);
        }

        public TMvMemo(Component AOwner) : base(AOwner)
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

        public TMemoOptions Options
        {
            get { return FOptions; }
            set { FOptions = value; }
        }

        TMd GetModel()
        {
            return FLink.GetModel();
        }

        protected internal virtual void GetValueFromModel()
        {
            TStrMd m = GetModel() as TStrMd;
            Text = m != null ? m.Value : "";
        }

        public virtual void SetValueToModel()
        {
            TMd m = GetModel();
            if (m is TStrMd)
                (m as TStrMd).Value = Text;
            else if (m != null)
                FLink.WrongModelType();
        }

        public virtual void ModelChanged(IObserverMessage Msg)
        {
            if (!Focused())
                GetValueFromModel();
        }

        public virtual void StopEditing()
        {
            if (!ReadOnly && (ComponentState & TComponentState.csDesigning) == 0)
                SetValueToModel();
        }

        /// <summary>With moDblClickShowEditForm a double click opens the text in the memo edit form; OK there writes it to the model.</summary>
        public void DblClick()
        {
            if (OnDblClick != null)
                OnDblClick(this);
            if ((FOptions & TMemoOptions.moDblClickShowEditForm) != 0)
            {
                string S = Text;
                if (MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(MvMemoEditFormUnit.TMvMemoEditForm.__nc95882dab095eb541ceb7056.__nb235c1e93c71e7796b98d39c, !ReadOnly, ref S))
                {
                    Text = S;
                    SetValueToModel();
                }
            }
        }

        protected internal override void DoExit()
        {
            base.DoExit();
            StopEditing();
        }

        protected override void Dispose(bool disposing)
        {
            FLink.Unbind();
            base.Dispose(disposing);
        }
    }
}
