// Stand-in for Borland.Vcl's TControl: a plain control that holds its position, size, text, font and state and raises its click events; nothing is drawn on screen.
using System;
using System.ComponentModel;
using System.Reflection;
using Borland.Delphi;

namespace Borland.Vcl
{
    public partial class TControl : Component
    {
        protected internal bool Disposed_;
        internal TWinControl FParent;
        int FLeft, FTop, FWidth, FHeight;
        bool FVisible = true;
        bool FEnabled = true;
        string FText = "";
        TFont FFont = new TFont();
        TAnchors FAnchors = TAnchors.akLeft | TAnchors.akTop;
        public TAlign Align;

        public TColor Color = TColor.clBtnFace;
        public TControlStyle ControlStyle = TControlStyle.csCaptureMouse | TControlStyle.csClickEvents | TControlStyle.csSetCaption | TControlStyle.csDoubleClicks;
        public TControlState ControlState;
        public TCursor DragCursor;
        public TDragMode DragMode;
        public bool ShowHint;
        public bool ParentFont = true;
        public bool ParentColor;
        public bool ParentShowHint = true;
        public TPopupMenu PopupMenu;
        public TSizeConstraints Constraints = new TSizeConstraints();

        public TNotifyEvent OnClick;
        public TNotifyEvent OnDblClick;
        public TMouseEvent OnMouseDown;
        public TMouseEvent OnMouseUp;
        public TMouseMoveEvent OnMouseMove;
        public TDragDropEvent OnDragDrop;
        public TDragOverEvent OnDragOver;
        public TEndDragEvent OnEndDrag;
        public TStartDragEvent OnStartDrag;

        public TControl(Component AOwner)
        {
            Margins = new TMargins(this);
            TComponentHelper.Create(this, AOwner);
        }

        public TComponentState ComponentState { get { return TComponentHelper.get_ComponentState(this); } }

        public string Name
        {
            get { return TComponentHelper.GetName(this); }
            set { TComponentHelper.SetName(this, value); }
        }

        public Component Owner { get { return TComponentHelper.GetOwner(this) as Component; } }

        public virtual TWinControl Parent
        {
            get { return FParent; }
            set
            {
                if (FParent == value)
                    return;
                if (FParent != null)
                    FParent.RemoveControl(this);
                if (value != null)
                    value.InsertControl(this);
            }
        }

        public int Left { get { return FLeft; } set { SetBounds(value, FTop, FWidth, FHeight); } }
        public int Top { get { return FTop; } set { SetBounds(FLeft, value, FWidth, FHeight); } }
        public int Width { get { return FWidth; } set { SetBounds(FLeft, FTop, value, FHeight); } }
        public int Height { get { return FHeight; } set { SetBounds(FLeft, FTop, FWidth, value); } }
        /// <summary>Scales position and size by M/D (what ScaleBy does to each control).</summary>
        protected internal virtual void ChangeScale(int M, int D) { if (D != 0) SetBounds(FLeft * M / D, FTop * M / D, FWidth * M / D, FHeight * M / D); }

        public virtual int ClientWidth { get { return FWidth; } set { Width = value; } }
        public virtual int ClientHeight { get { return FHeight; } set { Height = value; } }

        public TRect BoundsRect
        {
            get { return new TRect(FLeft, FTop, FLeft + FWidth, FTop + FHeight); }
            set { SetBounds(value.Left, value.Top, value.Right - value.Left, value.Bottom - value.Top); }
        }

        /// <summary>
        /// Stores the four values as given, unlike the VCL, which applies Constraints, Align and
        /// Anchors and realigns the parent.
        /// </summary>
        public virtual void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
        {
            FLeft = ALeft;
            FTop = ATop;
            FWidth = AWidth;
            FHeight = AHeight;
        }

        /// <summary>
        /// Only stores the flag, whereas the VCL also sends CM_VISIBLECHANGED and realigns the
        /// parent.
        /// </summary>
        public virtual bool Visible { get { return FVisible; } set { FVisible = value; } }
        public virtual bool Enabled
        {
            get { return FEnabled; }
            set
            {
                if (FEnabled == value)
                    return;
                FEnabled = value;
                TMessage Message = new TMessage();
                CMEnabledChanged(ref Message);
            }
        }

        /// <summary>CM_ENABLEDCHANGED: sent to the control when Enabled changes.</summary>
        public virtual void CMEnabledChanged(ref TMessage Message) { }

        /// <summary>
        /// Changed runs on every set, even when the text is the same, whereas the VCL's TControl
        /// acts only when the text differs.
        /// </summary>
        public virtual string Text { get { return FText; } set { FText = value ?? ""; Changed(); } }
        public string Caption { get { return Text; } set { Text = value; } }

        protected internal virtual void Changed() { }

        /// <summary>
        /// The font is never taken from the parent here, even when ParentFont is true, whereas the
        /// VCL copies the parent's font.
        /// </summary>
        public TFont Font { get { return FFont; } set { FFont = value; } }

        public TAnchors Anchors { get { return FAnchors; } set { FAnchors = value; } }

        // Whether the form file stores a property: only when it differs from what the control takes from its parent or defaults to.
        public bool stored_Anchors() { return FAnchors != (TAnchors.akLeft | TAnchors.akTop); }
        public bool stored_Font() { return !ParentFont; }
        public bool stored_Color() { return !ParentColor; }
        public bool stored_Enabled() { return !FEnabled; }
        public bool stored_Visible() { return !FVisible; }
        public bool stored_ShowHint() { return !ParentShowHint; }
        public bool stored_OnClick() { return OnClick != null; }

        /// <summary>
        /// OnClick does not run while the control is disabled, a check the VCL's TControl.Click
        /// does not make.
        /// </summary>
        public virtual void Click()
        {
            if (FEnabled && OnClick != null)
                OnClick(this);
        }

        public virtual void Invalidate() { }
        public virtual void Repaint() { Invalidate(); }
        public virtual void Refresh() { Repaint(); }

        public virtual void DefaultHandler(ref object Message) { }

        /// <summary>Hands a message to the most derived method marked [MessageMethod] with its number, as Delphi's message dispatch does; else to DefaultHandler.</summary>
        public virtual void Dispatch(ref object Message)
        {
            int Msg = ((TMessage)Message).Msg;
            for (Type T = GetType(); T != typeof(Component); T = T.BaseType)
                foreach (MethodInfo M in T.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    MessageMethodAttribute A = (MessageMethodAttribute)Attribute.GetCustomAttribute(M, typeof(MessageMethodAttribute), false);
                    if (A == null || A.Message != Msg || M.GetParameters().Length != 1 || !M.GetParameters()[0].ParameterType.GetElementType().IsInstanceOfType(Message))
                        continue;
                    object[] Args = { Message };
                    try
                    {
                        M.Invoke(this, Args);
                    }
                    catch (TargetInvocationException E)
                    {
                        throw E.InnerException;
                    }
                    Message = Args[0];
                    return;
                }
            DefaultHandler(ref Message);
        }

        internal void SendMessage(int Msg, TMessage Message)
        {
            Message.Msg = Msg;
            object O = Message;
            Dispatch(ref O);
        }

        public virtual void Destroy()
        {
            if (Disposed_)
                return;
            if (FParent != null)
                FParent.RemoveControl(this);
            TComponentHelper.Destroying(this);
            TComponentHelper.DestroyComponents(this);
            Component Own = Owner;
            if (Own != null)
                TComponentHelper.RemoveComponent(Own, this);
            Disposed_ = true;
        }

        public void Free() { Dispose(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !Disposed_)
                Destroy();
            base.Dispose(disposing);
        }
    }
}
