/*
 * Implements a numeric edit box with a child spin button. Each read of Value parses the text as an
 * integer, and each write puts the number back as text, clamped to MinValue..MaxValue. Button
 * clicks and the Up and Down arrow keys all go through UpClick and DownClick, which add or
 * subtract Increment via Value, so stepping and clamping share one path. A size change repositions
 * the button, and SetEditRect then shrinks the edit's formatting rectangle so text stops before
 * the button; losing focus re-clamps an out-of-range value. The remaining properties forward to
 * the inherited TCustomEdit members.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Design;
using CyveviaSpinUnit.Units;

namespace CyveviaSpinUnit {
	[Borland.Delphi.TUnitName("CyveviaSpinUnit")]
	public partial class TCyveviaSpinEdit : Borland.Vcl.TCustomEdit {
		/// <summary>
		/// Min and max both start at 0, and while they are equal CheckValue does no clamping at
		/// all.
		/// </summary>
		internal int FMinValue;

		internal int FMaxValue;

		/// <summary>
		/// Step added or subtracted per click or arrow key. The constructor sets it to 1 and
		/// nothing validates it, so 0 makes stepping do nothing and a negative value reverses the
		/// arrows.
		/// </summary>
		internal int FIncrement;

		/// <summary>
		/// Child spin button created by the constructor. SetEditRect reads its Width, so it must
		/// exist before the window handle is created.
		/// </summary>
		internal TCyveviaSpinButton FButton;

		/// <summary>
		/// This file checks it only in WMPaste and WMCut, where false drops the message.
		/// </summary>
		internal bool FEditorEnabled;

		/// <summary>
		/// Returns the smallest height that fits the control's font. It reads, from a screen DC,
		/// the text height of the DC's default font and of Font. The result is Font's height, plus
		/// a quarter of the smaller height, plus four times GetSystemMetrics(6), plus 2. With
		/// heights 16 and 13 and a system metric of 1: 13 + 13/4 (integer 3) + 4 + 2 = 22.
		/// </summary>
		internal int GetMinHeight() {
			int Result;
			IntPtr DC;
			IntPtr OldFont;
			int Height;

			tagTEXTMETRIC Metrics1;
			tagTEXTMETRIC Metrics2;

			DC = Borland.Vcl.Units.Windows.GetDC(IntPtr.Zero);

			Borland.Vcl.Units.Windows.GetTextMetrics(DC, out Metrics1);
			// The old font is selected back before ReleaseDC, so the shared screen DC is returned
			// in its original state.
			OldFont = Borland.Vcl.Units.Windows.SelectObject(DC, Font.Handle);
			Borland.Vcl.Units.Windows.GetTextMetrics(DC, out Metrics2);
			Borland.Vcl.Units.Windows.SelectObject(DC, OldFont);
			Borland.Vcl.Units.Windows.ReleaseDC(IntPtr.Zero, DC);
			Height = Metrics1.tmHeight;
			if (Height > Metrics2.tmHeight) {
				Height = Metrics2.tmHeight;
			}
			Result = Metrics2.tmHeight + Height / 4 +
				(Borland.Vcl.Units.Windows.GetSystemMetrics(6) << 2) + 2;
			return Result;
		}

		/// <summary>
		/// StrToInt may throw, for example on text that is not a whole number. Any exception is
		/// caught and FMinValue is returned instead: text "abc" with MinValue 5 reads as 5. The
		/// __n27183e02080b4dd4d85181a9 field of Borland.Delphi.Units.System holds the exception
		/// only while the handler runs.
		/// </summary>
		internal int GetValue() {
			int Result;
			try {
				Result = Borland.Vcl.Units.SysUtils.StrToInt(Text);
			}
			catch (Exception E) {
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
				Result = FMinValue;
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
			}
			return Result;
		}

		/// <summary>
		/// Clamps into [FMinValue, FMaxValue] only when the two differ. With Min 0 and Max 10, 15
		/// gives 10 and -3 gives 0; with both 0, 15 is returned unchanged.
		/// </summary>
		internal int CheckValue(int NewValue) {
			int Result;
			Result = NewValue;
			if (FMaxValue != FMinValue) {
				if (NewValue < FMinValue) {
					Result = FMinValue;
				}
				else if (NewValue > FMaxValue) {
					Result = FMaxValue;
				}
			}
			return Result;
		}

		/// <summary>
		/// Every write through Value lands here, so the text shows the clamped number rather than
		/// the requested one.
		/// </summary>
		internal void SetValue(int NewValue) {
			Text = Borland.Vcl.Units.SysUtils.IntToStr(CheckValue(NewValue));
		}

		/// <summary>
		/// Keeps typed text clear of the spin button. The formatting rectangle runs from the
		/// top-left corner to 2 pixels left of the button and one pixel below the client area; with
		/// ClientWidth 100 and a 15-pixel button, Right is 83. The rectangle goes through an
		/// unmanaged buffer because the messages take a pointer, and the buffer is freed in finally
		/// even if a SendMessage call throws.
		/// </summary>
		internal void SetEditRect() {
			TRect Loc = new TRect();
			IntPtr TmpPtr;

			TmpPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(TRect)));
			try {
				Marshal.StructureToPtr(Loc, TmpPtr, false);
				Borland.Vcl.Units.Windows.SendMessage(Handle,
					Borland.Vcl.Units.Messages.EM_GETRECT, IntPtr.Zero, TmpPtr);
				Loc.Bottom = ClientHeight + 1;
				Loc.Right = ClientWidth - FButton.Width - 2;
				Loc.Top = 0;
				Loc.Left = 0;
				Marshal.StructureToPtr(Loc, TmpPtr, false);
				Borland.Vcl.Units.Windows.SendMessage(Handle,
					Borland.Vcl.Units.Messages.EM_SETRECTNP, IntPtr.Zero, TmpPtr);
				Borland.Vcl.Units.Windows.SendMessage(Handle,
					Borland.Vcl.Units.Messages.EM_GETRECT, IntPtr.Zero, TmpPtr);
			} finally {
				Marshal.FreeHGlobal(TmpPtr);
			}
		}

		/// <summary>
		/// After the base handler, a height below GetMinHeight is raised, and nothing else happens
		/// in this call. Otherwise the button is placed flush right: with 3D styling, Width 80,
		/// Height 24 and a 15-pixel button it gets x 60, y 0, height 19; without 3D styling it gets
		/// x 65, y 1, height 21.
		/// </summary>
		[MessageMethod(5)]
		public virtual void WMSize(ref TWMSize Message) {
			int MinHeight;

			base.WMSize(ref Message);
			MinHeight = GetMinHeight();
			if (Height < MinHeight) {
				Height = MinHeight;
			}
			else if (FButton != null) {
				if (Borland.Vcl.Units.Controls.NewStyleControls && Ctl3D) {
					FButton.SetBounds(Width - FButton.Width - 5, 0, FButton.Width,
						Height - 5);
				}
				else {
					FButton.SetBounds(Width - FButton.Width, 1, FButton.Width,
						Height - 3);
				}
				// Runs after the button is placed, so the text area follows the new client size.
				SetEditRect();
			}
		}

		/// <summary>
		/// Selects all text on entry when AutoSelect is set and bit 1 of ControlState is clear,
		/// before the base handler runs.
		/// </summary>
		[MessageMethod(45082)]
		public virtual void CMEnter(ref TWMNoParams Message) {
			if (AutoSelect) {
				if (((int)ControlState & 1) == 0) {
					SelectAll();
				}
			}
			base.CMEnter(ref Message);
		}

		/// <summary>
		/// Re-clamps on leaving the control, so a typed 15 with range 0..10 becomes 10. Unparsable
		/// text reads as MinValue, which CheckValue returns unchanged whenever MinValue is not
		/// above MaxValue, so such text is not rewritten here.
		/// </summary>
		[MessageMethod(45083)]
		public virtual void CMExit(ref TWMNoParams Message) {
			base.CMExit(ref Message);
			if (CheckValue(Value) != Value) {
				SetValue(Value);
			}
		}

		/// <summary>
		/// Paste is dropped when EditorEnabled is false or the control is ReadOnly. Otherwise the
		/// message is boxed, passed to DefaultHandler by reference and cast back, so any change
		/// made there reaches the caller.
		/// </summary>
		[MessageMethod(770)]
		public virtual void WMPaste(ref TWMNoParams Message) {
			if (!FEditorEnabled || ReadOnly) {
				return;
			}
			else {
				TCyveviaSpinEdit Self = this;
				object Msg = Message;
				Self.DefaultHandler(ref Msg);
				Message = Msg as TWMNoParams;
			}
		}

		/// <summary>
		/// Same gate as WMPaste, applied to cut.
		/// </summary>
		[MessageMethod(768)]
		public virtual void WMCut(ref TWMNoParams Message) {
			if (!FEditorEnabled || ReadOnly) {
				return;
			}
			else {
				TCyveviaSpinEdit Self = this;
				object Msg = Message;
				Self.DefaultHandler(ref Msg);
				Message = Msg as TWMNoParams;
			}
		}

		/// <summary>
		/// Steps through the Value property, so the text is re-parsed and the result clamped. With
		/// range 0..10, Increment 3 and Value 9, one click gives 12, which is written as 10. When
		/// ReadOnly, the control only beeps.
		/// </summary>
		protected internal virtual void UpClick(object Sender) {
			if (ReadOnly) {
				Borland.Vcl.Units.Windows.MessageBeep(0);
			}
			else {
				Value += FIncrement;
			}
		}

		/// <summary>
		/// Mirror of UpClick, subtracting Increment.
		/// </summary>
		protected internal virtual void DownClick(object Sender) {
			if (ReadOnly) {
				Borland.Vcl.Units.Windows.MessageBeep(0);
			}
			else {
				Value -= FIncrement;
			}
		}

		/// <summary>
		/// The arrow keys step the value, and the key is still passed on to base.KeyDown.
		/// </summary>
		protected internal override void KeyDown(ref ushort Key, TShiftState Shift) {
			if (Key == Borland.Vcl.Units.Windows.VK_UP) {
				UpClick(this);
			}
			else if (Key == Borland.Vcl.Units.Windows.VK_DOWN) {
				DownClick(this);
			}
			base.KeyDown(ref Key, Shift);
		}

		/// <summary>
		/// A key rejected by IsValidChar is zeroed and the control beeps. A zeroed key, whether
		/// rejected here or already zero, is not passed to base.KeyPress.
		/// </summary>
		protected internal override void KeyPress(ref char Key) {
			if (!IsValidChar(Key)) {
				Key = '\0';
				Borland.Vcl.Units.Windows.MessageBeep(0);
			}
			if (Key != '\0') {
				base.KeyPress(ref Key);
			}
		}

		/// <summary>
		/// ES_MULTILINE is added so the edit accepts the custom formatting rectangle set in
		/// SetEditRect; WS_CLIPCHILDREN keeps the edit from painting over the child button.
		/// </summary>
		protected internal override void CreateParams(ref TCreateParams Params) {
			base.CreateParams(ref Params);
			Params.Style = Params.Style | Borland.Vcl.Units.Windows.ES_MULTILINE | Borland.Vcl.Units.Windows.WS_CLIPCHILDREN;
		}

		/// <summary>
		/// The formatting rectangle belongs to the window, so it is set again each time a handle is
		/// created.
		/// </summary>
		protected internal override void CreateWnd() {
			base.CreateWnd();
			SetEditRect();
		}

		/// <summary>
		/// Creates the child button, sizes it 15 by 17 and makes this edit its parent and focus
		/// control. Its up and down clicks are routed to UpClick and DownClick. The initial text is
		/// "0" and csSetCaption is removed from ControlStyle. Min and Max stay 0, so nothing is
		/// clamped until a range is set.
		/// </summary>
		public TCyveviaSpinEdit(System.ComponentModel.Component AOwner)
			: base(AOwner) {
			FButton = new TCyveviaSpinButton(this);
			FButton.Width = 15;
			FButton.Height = 17;
			FButton.Visible = true;
			FButton.Parent = this;
			FButton.FocusControl = this;
			FButton.set_OnUpClick(new TNotifyEvent(UpClick));
			FButton.set_OnDownClick(new TNotifyEvent(DownClick));
			Text = "0";
			ControlStyle = ControlStyle & (TControlStyle)(~(int)TControlStyle.csSetCaption);
			FIncrement = 1;
			FEditorEnabled = true;
			ParentBackground = false;
		}

		/// <summary>
		/// Disposed_ keeps the teardown from running twice; the button reference is dropped before
		/// the base destructor runs.
		/// </summary>
		public override void Destroy() {
			if (!Disposed_) {
				FButton = null;
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Empty, so Proc is never called and no child, including the inner spin button, is
		/// enumerated.
		/// </summary>
		public override void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root) {
			;
		}

		[Browsable(false)]
		public TCyveviaSpinButton Button {
			get {
				TCyveviaSpinButton Result = FButton;
				return Result;
			}
		}

		public TAnchors Anchors {
			get {
				TAnchors Result = base.Anchors;
				return Result;
			}
			set {
				base.Anchors = value;
			}
		}

		public bool stored_Anchors() {
			bool Result = base.stored_Anchors();
			return Result;
		}

		[DefaultValue(0)]
		[Browsable(true)]
		public int MaxLength {
			get {
				int Result = base.MaxLength;
				return Result;
			}
			set {
            	base.MaxLength = value;
			}
		}


		[Browsable(true)]
		public TSizeConstraints Constraints {
			get {
				TSizeConstraints Result = base.Constraints;
				return Result;
			}
			[param: In]
			set {
				base.Constraints = value;
			}
		}

		[DefaultValue(1)]
		[Browsable(true)]
		public int Increment {
			get {
				int Result = FIncrement;
				return Result;
			}
			set {
				FIncrement = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool EditorEnabled {
			get {
				bool Result = FEditorEnabled;
				return Result;
			}
			set {
				FEditorEnabled = value;
			}
		}

		/// <summary>
		/// Changing MaxValue or MinValue leaves the current text alone; the new range applies on
		/// the next write to Value or on exit.
		/// </summary>
		[Browsable(true)]
		public int MaxValue {
			get {
				int Result = FMaxValue;
				return Result;
			}
			set {
				FMaxValue = value;
			}
		}

		[Browsable(true)]
		public int MinValue {
			get {
				int Result = FMinValue;
				return Result;
			}
			set {
				FMinValue = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool ParentColor {
			get {
				bool Result = base.ParentColor;
				return Result;
			}
			set {
				base.ParentColor = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool ParentCtl3D {
			get {
				bool Result = base.ParentCtl3D;
				return Result;
			}
			set {
				base.ParentCtl3D = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool ParentFont {
			get {
				bool Result = base.ParentFont;
				return Result;
			}
			set {
				base.ParentFont = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool ParentShowHint {
			get {
				bool Result = base.ParentShowHint;
				return Result;
			}
			set {
				base.ParentShowHint = value;
			}
		}

		[Browsable(true)]
		public TPopupMenu PopupMenu {
			get {
				TPopupMenu Result = base.PopupMenu;
				return Result;
			}
			set {
				base.PopupMenu = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public bool ReadOnly {
			get {
				bool Result = base.ReadOnly;
				return Result;
			}
			set {
				base.ReadOnly = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public TTabOrder TabOrder {
			get {
				TTabOrder Result = base.TabOrder;
				return Result;
			}
			set {
				base.TabOrder = value;
			}
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool TabStop {
			get {
				bool Result = base.TabStop;
				return Result;
			}
			set {
				base.TabStop = value;
			}
		}

		/// <summary>
		/// Each read parses Text, and each write clamps and reformats it. A read right after a
		/// write can therefore differ from the value written.
		/// </summary>
		[Browsable(true)]
		public int Value {
			get {
				int Result = GetValue();
				return Result;
			}
			set {
				SetValue(value);
			}
		}

		public TFont Font {
			get {
				TFont Result = base.Font;
				return Result;
			}
			set {
				base.Font = value;
			}
		}

		public bool stored_Font() {
			bool Result = base.stored_Font();
			return Result;
		}

		public TColor Color {
			get {
				TColor Result = base.Color;
				return Result;
			}
			set {
				base.Color = value;
			}
		}

		public bool stored_Color() {
			bool Result = base.stored_Color();
			return Result;
		}

		public bool Enabled {
			get {
				bool Result = base.Enabled;
				return Result;
			}
			set {
				base.Enabled = value;
			}
		}

		public bool stored_Enabled() {
			bool Result = base.stored_Enabled();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue((short)0)]
		public TDragMode DragMode {
			get {
				TDragMode Result = base.DragMode;
				return Result;
			}
			set {
				base.DragMode = value;
			}
		}

		[DefaultValue((short)(-12))]
		[Browsable(true)]
		public TCursor DragCursor {
			get {
				TCursor Result = base.DragCursor;
				return Result;
			}
			set {
				base.DragCursor = value;
			}
		}

		public bool Visible {
			get {
				bool Result = base.Visible;
				return Result;
			}
			set {
				base.Visible = value;
			}
		}

		public bool stored_Visible() {
			bool Result = base.stored_Visible();
			return Result;
		}

		[Browsable(true)]
		[DefaultValue((short)(-1))]
		public bool AutoSelect {
			get {
				bool Result = base.AutoSelect;
				return Result;
			}
			set {
				base.AutoSelect = value;
			}
		}

		[DefaultValue((short)(-1))]
		[Browsable(true)]
		public bool AutoSize {
			get {
				bool Result = base.AutoSize;
				return Result;
			}
			set {
				base.AutoSize = value;
			}
		}

		public bool Ctl3D {
			get {
				bool Result = base.Ctl3D;
				return Result;
			}
			set {
				base.Ctl3D = value;
			}
		}

		public bool stored_Ctl3D() {
			bool Result = base.stored_Ctl3D();
			return Result;
		}

		public bool ShowHint {
			get {
				bool Result = base.ShowHint;
				return Result;
			}
			set {
				base.ShowHint = value;
			}
		}

		public bool stored_ShowHint() {
			bool Result = base.stored_ShowHint();
			return Result;
		}

		/// <summary>
		/// MethodImplOptions.Synchronized makes each event accessor below lock on this instance
		/// while it forwards to the inherited event.
		/// </summary>
		public TNotifyEvent OnChange {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent Result = base.OnChange;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnChange = value;
			}
		}

		public TNotifyEvent OnClick {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent Result = base.OnClick;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnClick = value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick() {
			bool Result = base.stored_OnClick();
			return Result;
		}

		public TNotifyEvent OnDblClick {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent Result = base.OnDblClick;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnDblClick = value;
			}
		}

		public TDragDropEvent OnDragDrop {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TDragDropEvent Result = base.OnDragDrop;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnDragDrop = value;
			}
		}

		public TDragOverEvent OnDragOver {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TDragOverEvent Result = base.OnDragOver;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnDragOver = value;
			}
		}

		public TEndDragEvent OnEndDrag {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TEndDragEvent Result = base.OnEndDrag;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnEndDrag = value;
			}
		}

		public TNotifyEvent OnEnter {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent Result = base.OnEnter;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnEnter = value;
			}
		}

		public TNotifyEvent OnExit {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TNotifyEvent Result = base.OnExit;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnExit = value;
			}
		}

		public TKeyEvent OnKeyDown {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TKeyEvent Result = base.OnKeyDown;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnKeyDown = value;
			}
		}

		public TKeyPressEvent OnKeyPress {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TKeyPressEvent Result = base.OnKeyPress;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnKeyPress = value;
			}
		}

		public TKeyEvent OnKeyUp {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TKeyEvent Result = base.OnKeyUp;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnKeyUp = value;
			}
		}

		public TMouseEvent OnMouseDown {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TMouseEvent Result = base.OnMouseDown;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnMouseDown = value;
			}
		}

		public TMouseMoveEvent OnMouseMove {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TMouseMoveEvent Result = base.OnMouseMove;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnMouseMove = value;
			}
		}

		public TMouseEvent OnMouseUp {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TMouseEvent Result = base.OnMouseUp;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnMouseUp = value;
			}
		}

		public TStartDragEvent OnStartDrag {
			[MethodImpl(MethodImplOptions.Synchronized)]
			get {
				TStartDragEvent Result = base.OnStartDrag;
				return Result;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				base.OnStartDrag = value;
			}
		}

		/// <summary>
		/// Ensures the CyveviaSpinUnit unit's initializer has run before this type is first used.
		/// </summary>
		static TCyveviaSpinEdit() {
			RuntimeHelpers.RunClassConstructor(typeof(CyveviaSpinUnit.Units.CyveviaSpinUnit).TypeHandle);
		}
	}
}
