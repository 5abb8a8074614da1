// Stand-in for Borland.Vcl's TCustomForm: a plain form that holds its caption and modal result and raises its events; nothing is drawn.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    public delegate void TNotifyEvent(object Sender);

    public class TCustomForm : Component
    {
        /// <summary>The CreateNew flags.</summary>
        [Flags]
        public enum __n0be0df517a220723ab663310 { }

        public string Caption = "";
        public int ModalResult;
        public bool Visible;
        public TNotifyEvent OnShow;
        public TNotifyEvent OnClose;

        public TCustomForm(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
        }

        public TCustomForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 AFlags) : this(AOwner)
        {
        }

        /// <summary>
        /// Shows the form modally: raises OnShow, then OnClose, and gives the ModalResult the form
        /// was left with (no user can answer here).
        /// </summary>
        public virtual int ShowModal()
        {
            Visible = true;
            if (OnShow != null)
                OnShow(this);
            Visible = false;
            if (OnClose != null)
                OnClose(this);
            return ModalResult;
        }

        public void Free()
        {
            Dispose();
        }
    }

    public class TForm : TCustomForm
    {
        public TForm(Component AOwner) : base(AOwner) { }

        public TForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 AFlags) : base(AOwner, Dummy, AFlags) { }

        /// <summary>Class reference of TForm: makes a form of its class.</summary>
        public class __n5b1e0a34e8ae09a62a0eb5a3 : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static __n5b1e0a34e8ae09a62a0eb5a3 __nb235c1e93c71e7796b98d39c = new __n5b1e0a34e8ae09a62a0eb5a3();

            public __n5b1e0a34e8ae09a62a0eb5a3()
            {
                FInstanceTypeHandle = typeof(TForm).TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TForm(AOwner);
            }

            public virtual object __n031d950c2947446590b0e203(Component AOwner, int Dummy = 0, __n0be0df517a220723ab663310 AFlags = default(__n0be0df517a220723ab663310))
            {
                return new TForm(AOwner, Dummy, AFlags);
            }
        }
    }
}
