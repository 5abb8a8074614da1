// Stand-in for Borland.Vcl's TCustomForm: a form that reads its view (the form's .dfm text, embedded in its assembly) when created, holds its properties, raises its events and keeps a modal result; it opens no window.
using System;
using System.ComponentModel;

namespace Borland.Vcl
{
    public partial class TCustomForm : TWinControl
    {
        /// <summary>The extra argument of the CreateNew constructor.</summary>
        public enum __n0be0df517a220723ab663310 { None }


        TModalResult FModalResult;
        bool FModal;
        bool FShowing;
        TWinControl FActiveControl;

        public TPosition Position = TPosition.poDefaultPosOnly;
        public TFormBorderStyle BorderStyle = TFormBorderStyle.bsSizeable;

        public TNotifyEvent OnCreate;
        public TNotifyEvent OnDestroy;
        public TNotifyEvent OnShow;
        public TNotifyEvent OnHide;
        public TCloseEvent OnClose;

        /// <summary>Creates the form and its components from the form's view, then raises OnCreate.</summary>
        public TCustomForm(Component AOwner) : base(AOwner)
        {
            Visible = false;
            TDfmReader.ReadForm(this, GetType());
            DoCreate();
        }

        /// <summary>CreateNew: a form without a view.</summary>
        public TCustomForm(Component AOwner, int Dummy, __n0be0df517a220723ab663310 Kind) : base(AOwner)
        {
            Visible = false;
            DoCreate();
        }

        public TCustomForm(Component AOwner, int Dummy, TFormBorderStyle ABorderStyle) : base(AOwner)
        {
            Visible = false;
            BorderStyle = ABorderStyle;
            DoCreate();
        }

        internal Component FindComponentByName(string AName) { return TComponentHelper.FindComponent(this, AName); }

        protected internal virtual void DoCreate()
        {
            if (OnCreate != null)
                OnCreate(this);
        }

        public TWinControl ActiveControl
        {
            get { return FActiveControl; }
            set
            {
                FActiveControl = value;
                if (value != null && FShowing)
                    value.SetFocus();
            }
        }

        /// <summary>Setting a result other than mrNone ends a modal showing, as in the VCL.</summary>
        public TModalResult ModalResult
        {
            get { return FModalResult; }
            set
            {
                FModalResult = value;
                if (value != (int)TModalResult.mrNone && FModal)
                    CloseModal();
            }
        }

        public override bool Showing { get { return FShowing; } }

        void SetShowing(bool Value)
        {
            if (FShowing == Value)
                return;
            FShowing = Value;
            Visible = Value;
            SendMessage(Borland.Vcl.Units.Messages.CM_SHOWINGCHANGED, new TMessage());
        }

        [Borland.Delphi.MessageMethod(Borland.Vcl.Units.Messages.CM_SHOWINGCHANGED)]
        public override void CMShowingChanged(ref TMessage Message)
        {
            if (FShowing)
            {
                DoShow();
                if (FActiveControl != null)
                    FActiveControl.SetFocus();
            }
            else
                DoHide();
        }

        protected internal virtual void DoShow()
        {
            if (OnShow != null)
                OnShow(this);
        }

        protected internal virtual void DoHide()
        {
            if (OnHide != null)
                OnHide(this);
        }

        /// <summary>Shows the form modally. With no user here the form is shown, its OnShow handlers run (which may set ModalResult), and the result is returned.</summary>
        public virtual TModalResult ShowModal()
        {
            FModalResult = TModalResult.mrNone;
            FModal = true;
            try
            {
                SetShowing(true);
                Borland.Vcl.Units.Forms.Screen.SetActiveForm(this);
                if (FShowing)
                    SetShowing(false);
            }
            finally
            {
                FModal = false;
                if (Borland.Vcl.Units.Forms.Screen.ActiveForm == this)
                    Borland.Vcl.Units.Forms.Screen.SetActiveForm(null);
            }
            return FModalResult;
        }

        void CloseModal()
        {
            TCloseAction Action = TCloseAction.caHide;
            DoClose(ref Action);
            if (Action == TCloseAction.caNone)
                FModalResult = TModalResult.mrNone;
            else
                SetShowing(false);
        }

        protected internal virtual void DoClose(ref TCloseAction Action)
        {
            if (OnClose != null)
                OnClose(this, ref Action);
        }

        /// <summary>Closes the form: a modal form ends with mrCancel; otherwise OnClose decides whether it hides or is freed.</summary>
        public void Close()
        {
            if (FModal)
            {
                ModalResult = TModalResult.mrCancel;
                return;
            }
            TCloseAction Action = TCloseAction.caHide;
            DoClose(ref Action);
            if (Action == TCloseAction.caHide || Action == TCloseAction.caMinimize)
                SetShowing(false);
            else if (Action == TCloseAction.caFree)
                Release();
        }

        public void Release() { Free(); }

        public override void Destroy()
        {
            if (Disposed_)
                return;
            if (OnDestroy != null)
                OnDestroy(this);
            base.Destroy();
        }
    }
}
