// Stand-in for Borland.Vcl's TWinControl: a control that holds child controls, a (made-up) window handle, focus and keyboard events; no real window is made.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;

namespace Borland.Vcl
{
    public partial class TWinControl : TControl
    {
        /// <summary>Class reference of TWinControl.</summary>
        [CLSCompliant(false)]
        public class __n5ba6374a88a2a02f3be7817a : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly __n5ba6374a88a2a02f3be7817a __nb235c1e93c71e7796b98d39c = new __n5ba6374a88a2a02f3be7817a();

            public __n5ba6374a88a2a02f3be7817a() { FInstanceTypeHandle = typeof(TWinControl).TypeHandle; }

            public virtual object __n44d8890f883820620ec58307(Component AOwner) { return new TWinControl(AOwner); }
        }

        static int NextHandle;
        static TWinControl FFocused;

        readonly List<TControl> FControls = new List<TControl>();
        IntPtr FHandle;

        public bool Ctl3D = true;
        public bool ParentCtl3D = true;
        public bool ParentBackground = true;
        public bool TabStop;
        public bool DoubleBuffered;
        public TTabOrder TabOrder;

        public TNotifyEvent OnEnter;
        public TNotifyEvent OnExit;
        public TKeyEvent OnKeyDown;
        public TKeyEvent OnKeyUp;
        public TKeyPressEvent OnKeyPress;

        public TWinControl(Component AOwner) : base(AOwner) { }

        public bool stored_Ctl3D() { return !ParentCtl3D; }

        public int ControlCount { get { return FControls.Count; } }

        public TControl get_Controls(int Index) { return FControls[Index]; }

        internal void InsertControl(TControl AControl)
        {
            FControls.Add(AControl);
            AControl.FParent = this;
        }

        internal void RemoveControl(TControl AControl)
        {
            FControls.Remove(AControl);
            AControl.FParent = null;
        }

        /// <summary>The window handle, made on first use through CreateParams and CreateWnd as in the VCL.</summary>
        public IntPtr Handle
        {
            get
            {
                if (FHandle == IntPtr.Zero)
                    CreateHandle();
                return FHandle;
            }
        }

        public IntPtr WindowHandle { get { return FHandle; } }

        protected internal virtual void CreateHandle()
        {
            if (FHandle != IntPtr.Zero)
                return;
            TCreateParams Params = new TCreateParams();
            CreateParams(ref Params);
            // The handle is only a counter value with no Windows window behind it, whereas the
            // VCL's CreateWnd makes a real window through CreateWindowEx.
            FHandle = new IntPtr(System.Threading.Interlocked.Increment(ref NextHandle));
            Borland.Vcl.Units.Controls.AddControlHandle(FHandle, this);
            CreateWnd();
        }

        protected internal virtual void CreateParams(ref TCreateParams Params) { }
        protected internal virtual void CreateWnd() { }

        /// <summary>Drops the handle: WM_DESTROY, then WM_NCDESTROY, as Windows sends them.</summary>
        protected internal virtual void DestroyWnd()
        {
            if (FHandle == IntPtr.Zero)
                return;
            SendMessage(Borland.Vcl.Units.Messages.WM_DESTROY, new TWMNoParams());
            SendMessage(Borland.Vcl.Units.Messages.WM_NCDESTROY, new TWMNoParams());
        }

        [MessageMethod(Borland.Vcl.Units.Messages.WM_DESTROY)]
        public virtual void WMDestroy(ref TWMNoParams Message) { }

        /// <summary>The handle goes; as in the VCL, the handle table keeps its entry (Core.TPageControlMemoryFix clears it).</summary>
        [MessageMethod(Borland.Vcl.Units.Messages.WM_NCDESTROY)]
        public virtual void WMNCDestroy(ref TWMNoParams Message) { FHandle = IntPtr.Zero; }

        [MessageMethod(Borland.Vcl.Units.Messages.WM_SIZE)]
        public virtual void WMSize(ref TWMSize Message) { }
        [MessageMethod(Borland.Vcl.Units.Messages.WM_SETFOCUS)]
        public virtual void WMSetFocus(ref TWMSetFocus Message) { }
        [MessageMethod(Borland.Vcl.Units.Messages.CM_ENTER)]
        public virtual void CMEnter(ref TWMNoParams Message) { DoEnter(); }
        [MessageMethod(Borland.Vcl.Units.Messages.CM_EXIT)]
        public virtual void CMExit(ref TWMNoParams Message) { DoExit(); }
        [MessageMethod(Borland.Vcl.Units.Messages.CM_SHOWINGCHANGED)]
        public virtual void CMShowingChanged(ref TMessage Message) { }

        public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            bool Resized = AWidth != Width || AHeight != Height;
            base.SetBounds(ALeft, ATop, AWidth, AHeight);
            if (Resized && FHandle != IntPtr.Zero)
            {
                TWMSize M = new TWMSize();
                M.Width = (short)AWidth;
                M.Height = (short)AHeight;
                SendMessage(Borland.Vcl.Units.Messages.WM_SIZE, M);
            }
        }

        public virtual bool Showing
        {
            get { return Visible && (Parent == null ? FHandle != IntPtr.Zero : Parent.Showing); }
        }

        public bool Focused() { return FFocused == this; }

        /// <summary>
        /// This checks only this control's own Visible and Enabled, unlike the VCL, which also
        /// requires every parent up to the form to be visible and enabled.
        /// </summary>
        public virtual bool CanFocus() { return Visible && Enabled; }

        /// <summary>Moves the focus here: the old control gets CM_EXIT, this one CM_ENTER.</summary>
        public virtual void SetFocus()
        {
            // The focus moves without any check of CanFocus, unlike the VCL, which raises an
            // exception when asked to focus a disabled or invisible control.
            if (FFocused == this)
                return;
            TWinControl Old = FFocused;
            FFocused = null;
            if (Old != null)
                Old.SendMessage(Borland.Vcl.Units.Messages.CM_EXIT, new TWMNoParams());
            FFocused = this;
            SendMessage(Borland.Vcl.Units.Messages.WM_SETFOCUS, new TWMSetFocus());
            if (FFocused == this)
                SendMessage(Borland.Vcl.Units.Messages.CM_ENTER, new TWMNoParams());
        }

        protected internal virtual void DoEnter()
        {
            if (OnEnter != null)
                OnEnter(this);
        }

        protected internal virtual void DoExit()
        {
            if (OnExit != null)
                OnExit(this);
        }

        protected internal virtual void KeyDown(ref ushort Key, TShiftState Shift)
        {
            if (OnKeyDown != null)
                OnKeyDown(this, ref Key, Shift);
        }

        protected internal virtual void KeyUp(ref ushort Key, TShiftState Shift)
        {
            if (OnKeyUp != null)
                OnKeyUp(this, ref Key, Shift);
        }

        protected internal virtual void KeyPress(ref char Key)
        {
            if (OnKeyPress != null)
                OnKeyPress(this, ref Key);
        }

        public virtual void GetChildren(TGetChildProc Proc, Component Root)
        {
            foreach (TControl C in FControls.ToArray())
                if (C.Owner == Root)
                    Proc(C);
        }

        public override void Destroy()
        {
            if (Disposed_)
                return;
            if (FFocused == this)
                FFocused = null;
            foreach (TControl C in FControls.ToArray())
                C.Parent = null;
            DestroyWnd();
            base.Destroy();
        }
    }
}
