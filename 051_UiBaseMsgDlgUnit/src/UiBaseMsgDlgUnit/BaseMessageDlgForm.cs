/*
 * Shared base for modal message dialogs. DoInit stores the kind, the title, two message texts, the
 * help topic and the "don't tell me again" settings. It derives an error code from the title and
 * the caption text from the kind, then calls the virtual icon, button and caption hooks. Each time
 * the form becomes shown, the showing-changed handler calls the virtual InitForm so descendants
 * can lay out for their text. Helpers measure memo line heights and visible line counts, center
 * the visible buttons and pick the default button. Printing goes through two single-handler
 * callbacks: one prints, the other reports whether printing is possible.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using HelpSystemUnit;

namespace UiBaseMsgDlgUnit
{
    namespace Units
    {
        /// <summary>
        /// Holder type for this unit. The static constructor of TBaseMsgDlgForm forces its class
        /// constructor to run, and GetMsgKindText passes it to the string lookup.
        /// </summary>
        [TUnitName("UiBaseMsgDlgUnit")]
        class UiBaseMsgDlgUnit
        {
        }
    }

    /// <summary>
    /// A base form for modal dialog boxes.
    /// </summary>
    [TUnitName("UiBaseMsgDlgUnit")]
    public class TBaseMsgDlgForm : TForm {
       /// <summary>
       /// Standard edit-control message that fills a rectangle with the control's formatting area;
       /// MemoLinesShowing relies on it.
       /// </summary>
       private const uint EM_GETRECT = 0xB2;

       /// <summary>
       /// The virtual setters store both texts here. PrintMessage reads these fields, so a
       /// descendant that shows the texts in memos must still call the base setter.
       /// </summary>
       internal string FMainMessage;
       internal string FHelpMessage;

        /// <summary>
        /// Set only through SetMsgKind, so FMsgKindText stays matched to it.
        /// </summary>
        internal TMsgKind FMsgKind;
       internal string FMsgKindText;

       /// <summary>
       /// ParseTitle fills this from FTitle during DoInit; ErrorCode exposes it read-only.
       /// </summary>
       internal string FErrorCode;
       internal string FMsgNo;
       internal string FTitle;

       /// <summary>
       /// An empty or null topic makes ShowDlgHelp do nothing, and descendants then hide their help
       /// button.
       /// </summary>
       internal string FHelpTopic;

       /// <summary>
       /// Each callback holds a single handler, because the event add accessors replace any handler
       /// already set instead of chaining.
       /// </summary>
       internal TPrintMsgDlg FOnPrintMsgDlg = null;
       internal TPrintMsgDlgOk FOnPrintMsgDlgOk = null;

    /// <summary>
    /// Created in the constructor and freed in Destroy. InitDlgIcon sets its handle and Paint draws
    /// it.
    /// </summary>
    protected internal TIcon FDlgIcon;

    /// <summary>
    /// Descendants read this in InitForm to decide whether to hide the checkbox and shrink the
    /// form.
    /// </summary>
    protected internal bool ShowDontTellMeAgain = false;

    /// <summary>
    /// Takes its initial checked state from DoInit. Descendants update it on checkbox clicks, and
    /// DontTellMeAgain reads it.
    /// </summary>
    protected internal bool FDontTellMeAgain;

      // "CM_SHOWINGCHANGED" is the Message Identifier for the Message you want to  Catch.
      // "TMessage" is the Message Record Type.
      [MessageMethod(45081)]
      public virtual void CMShowingChanged(ref TMessage Message) {
          // InitForm runs only while the form is becoming visible, and on every such transition.
          // It runs before the base handler, so layout changes are in place before the inherited
          // showing logic.
          if (Showing) {
              InitForm();
          }
          base.CMShowingChanged(ref Message);
      }

        /// <summary>
        /// Recomputes the kind text on every set, so MsgKindText always belongs to the current
        /// kind.
        /// </summary>
        internal void SetMsgKind(TMsgKind AMsgKind) {
          FMsgKind = AMsgKind;
          FMsgKindText = GetMsgKindText();
      }

        /// <summary>
        /// The error code is the text after the first run of three spaces. If a "[" is present, the
        /// code stops just before it, and nothing is taken when the title also holds five spaces in
        /// a row. For example, "Save   E12[x]" gives P 5 and BrPos 11, then copies from 8 with
        /// length 3, giving "E12". Without a bracket the code is the rest of the title: "Save
        /// E12" copies from 8 with count 6, which is clipped to 3, again "E12". A title with no
        /// three-space run leaves the code empty.
        /// </summary>
        internal void ParseTitle() {
          FErrorCode = SysUtils.EmptyStr;
          int P = Borland.Delphi.Units.System.Pos("   ", FTitle);
          int BrPos = Borland.Delphi.Units.System.Pos("[", FTitle);
          if (BrPos > 0)
          {
            // If the bracket comes before the end of the three spaces, the count is zero or
            // negative and CopyStr returns empty.
            if (P > 0 && Borland.Delphi.Units.System.Pos("     ", FTitle) == 0)
              FErrorCode = CopyStr(FTitle, P + 3, BrPos - (P + 3));
          }
          else if (P > 0)
            FErrorCode = CopyStr(FTitle, P + 3, FTitle.Length + 3 - (P + 2));
        }

        // Returns Count characters of S starting at the 1-based Index, clipped to the string.
        private static string CopyStr(string S, int Index, int Count) {
          // A null string gives empty instead of throwing, and an index below 1 is raised to 1.
          if (S == null)
            return "";
          if (Index < 1)
            Index = 1;
          if (Index > S.Length || Count <= 0)
            return "";
          // Clipping keeps Substring inside the string. For example, length 10, Index 8 and Count
          // 6 become Count 3.
          if (Count > S.Length - Index + 1)
            Count = S.Length - Index + 1;
          return S.Substring(Index - 1, Count);
        }

    /// <summary>
    /// A null or empty topic makes this a no-op.
    /// </summary>
    protected internal void ShowDlgHelp() {
        if (!string.IsNullOrEmpty(FHelpTopic))
          THelpSystem.ShowHelp(FHelpTopic);
    }

    /// <summary>
    /// Counts the whole lines that fit by dividing the height of the formatting rectangle by
    /// GetMemoLineHeight. Integer division drops a partial line, so a 50-pixel rectangle with
    /// 16-pixel lines gives 3.
    /// </summary>
    protected internal int MemoLinesShowing(TMemo Memo) {
        int lineHeight;

        lineHeight = GetMemoLineHeight(Memo);
        TRect R = default(TRect);
        // Perform takes the rectangle by reference as an object, so R is boxed, filled by the
        // control and then unboxed back.
        object __tempVar21 = (object)R;
        ((TControl)Memo).Perform(EM_GETRECT, IntPtr.Zero, ref __tempVar21);
        R = (TRect)__tempVar21;
        return (R.Bottom - R.Top) / lineHeight;
    }

    /// <summary>
    /// One line's height is the font's cell height plus its external leading, read from a device
    /// context of the memo with the memo's font selected.
    /// </summary>
    protected internal int GetMemoLineHeight(TMemo Memo) {
        int GetMemoLineHeight;
        IntPtr DC;

        DC = Windows.GetDC(Memo.Handle);
        try {
          IntPtr SaveFont;
          // The memo's font must be selected so the text metrics describe that font rather than
          // the font the device context already holds.
          SaveFont = Windows.SelectObject(DC, Memo.Font.Handle);
          try {
            tagTEXTMETRIC TM;
            Windows.GetTextMetrics(DC, out TM);
            GetMemoLineHeight = TM.tmHeight + TM.tmExternalLeading;
          }
          finally {
            // Both finally blocks run even if GetTextMetrics throws, so the old font is restored
            // before the device context is released.
            Windows.SelectObject(DC, SaveFont);
          }
        }
        finally {
          Windows.ReleaseDC(Memo.Handle, DC);
        }
        return GetMemoLineHeight;
      }

        /// <summary>
        /// The icon is drawn after the inherited paint so it is not painted over. Its position
        /// comes from the virtual GetDlgIconPosition.
        /// </summary>
        protected override void Paint() {
          base.Paint();
          // Draw prompt icon
          TPoint DlgPos;
          DlgPos = GetDlgIconPosition();
          Canvas.Draw(DlgPos.X, DlgPos.Y, FDlgIcon);
      }

        /// <summary>
        /// Virtual so descendants can also put the text into their own controls. The MainMessage
        /// property setter routes here.
        /// </summary>
        protected internal virtual void SetMainMessage(string Msg) {
          FMainMessage = Msg;
      }

        protected internal virtual void SetHelpMessage(string Msg) {
          FHelpMessage = Msg;
      }

        /// <summary>
        /// The default position is 8,8 on the form's canvas; override this to move the icon.
        /// </summary>
        protected internal virtual TPoint GetDlgIconPosition() {
          TPoint Result = default(TPoint);
          Result.X = 8;
          Result.Y = 8;
          return Result;
      }

        /// <summary>
        /// Each of the four kinds maps to the lookup result for its own key. Any other kind gives
        /// an empty string, which leaves the caption empty in InitDlgCaption.
        /// </summary>
        protected internal virtual string GetMsgKindText() {
          string Result;
          switch (FMsgKind) {
              case TMsgKind.mkQuestion:
                  Result = Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit), "UiBaseMsgDlgUnit:IDS_ErrorQuestion");
                  break;

              case TMsgKind.mkError:
                  Result = Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit), "UiBaseMsgDlgUnit:IDS_ErrorErrorMessage");
                  break;

              case TMsgKind.mkWarning:
                  Result = Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit), "UiBaseMsgDlgUnit:IDS_ErrorVarningMessage");
                  break;

              case TMsgKind.mkInformation:
                  Result = Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit), "UiBaseMsgDlgUnit:IDS_ErrorInfoMessage");
                  break;

              default:
                  Result = "";
                  break;
          }
          return Result;
      }

        /// <summary>
        /// Empty hook. By the time it runs on showing, DoInit has already filled the texts, so
        /// overrides can measure them.
        /// </summary>
        protected internal virtual void InitForm() {
      }

    /// <summary>
    /// Set one of the standard icons
    /// </summary>
    protected internal virtual void InitDlgIcon() {
          // LoadIcon with no instance handle loads a predefined system icon by its numeric id. Any
          // kind outside these four leaves the handle of FDlgIcon as it was.
          switch (FMsgKind) {
              case TMsgKind.mkQuestion:
                  FDlgIcon.Handle = Windows.LoadIcon(IntPtr.Zero, 32514);
                  break;

              case TMsgKind.mkError:
                  FDlgIcon.Handle = Windows.LoadIcon(IntPtr.Zero, 32513);
                  break;

              case TMsgKind.mkWarning:
                  FDlgIcon.Handle = Windows.LoadIcon(IntPtr.Zero, 32515);
                  break;

              case TMsgKind.mkInformation:
                  FDlgIcon.Handle = Windows.LoadIcon(IntPtr.Zero, 32516);
                  break;
          }
      }

        /// <summary>
        /// DoInit calls this after the help topic and the messages are stored, so overrides can
        /// base enabling and visibility on them.
        /// </summary>
        protected internal virtual void InitButtons() {
          // Must be implemented in descendant
      }

        /// <summary>
        /// The caption comes from the kind text, not from the title.
        /// </summary>
        protected internal virtual void InitDlgCaption() {
          Caption = "";
          if (!string.IsNullOrEmpty(MsgKindText))
            Caption = MsgKindText;
        }

        /// <summary>
        /// Order matters here. The kind is set first so InitDlgIcon and InitDlgCaption see it and
        /// its text. The title is stored before ParseTitle reads it. The messages and help topic
        /// are stored before the virtual hooks run. Messages go through the properties so
        /// overridden setters can fill memos. The checkbox flags are only stored here; descendants
        /// apply them in InitForm.
        /// </summary>
        protected internal void DoInit([In] string Title, TMsgKind AMsgKind, [In] string Msg1, [In] string Msg2, [In] string aHelpTopic, bool aShowDontTellMeAgain, bool aCheckedDontTellMeAgain) {
          FDontTellMeAgain = aCheckedDontTellMeAgain;
          MsgKind = AMsgKind;
          FTitle = Title;
          ParseTitle();
          MainMessage = Msg1;
          HelpMessage = Msg2;
          FHelpTopic = aHelpTopic;
          ShowDontTellMeAgain = aShowDontTellMeAgain;
          InitDlgIcon();
          InitButtons();
          InitDlgCaption();
        }

        /// <summary>
        /// Passes the caption, two empty strings and both messages to the print handler. Nothing
        /// happens when no handler is set.
        /// </summary>
        protected internal virtual void PrintMessage() {
          if (FOnPrintMsgDlg != null)
            FOnPrintMsgDlg(Caption, "", "", FMainMessage, FHelpMessage);
        }

        /// <summary>
        /// False when no handler is attached; otherwise, the handler's answer.
        /// </summary>
        protected internal virtual bool IsPrinterOk() {
          bool Result;
          Result = (FOnPrintMsgDlgOk != null) && FOnPrintMsgDlgOk();
          return Result;
        }

        /// <summary>
        /// Walks every owned component. Each button gets Default only if it is aButton, so at most
        /// one default remains, and that button also receives focus. A null or unowned aButton
        /// clears Default on every button and leaves focus unchanged.
        /// </summary>
        protected internal void SetDefaultButton(TButton aButton) {
          int I;
          int limit = TComponentHelper.get_ComponentCount(this) - 1;
          for (I = 0; I <= limit; ++I) {
            if (TComponentHelper.get_Components(this, I) is TButton) {
              bool __tempVar29 = object.Equals(aButton, TComponentHelper.get_Components(this, I));
              (TComponentHelper.get_Components(this, I) as TButton).Default = __tempVar29;
              if (__tempVar29)
                ActiveControl = (TWinControl)(object)TComponentHelper.get_Components(this, I);
            }
          }
        }

        /// <summary>
        /// Places the visible owned buttons, in component order, as one row centered on the form
        /// width with 8-pixel gaps. Hidden buttons are skipped, so call this after visibility is
        /// settled. For example, width 400 and three 75-pixel buttons give a total of 225 and gaps
        /// of 16, so the first Left is (400-16-225)/2 = 79, then 162 and 245. Top is not changed.
        /// </summary>
        protected internal void CenterButtons() {
          int I;
          TList ButtonList;
          ButtonList = new TList();
          try
          {
            int NewLeft, TotalWidth;
            TotalWidth = 0;
            int limit = TComponentHelper.get_ComponentCount(this) - 1;
            for (I = 0; I <= limit; ++I)
            {
              if (TComponentHelper.get_Components(this, I) is TButton)
              {
                if ((TComponentHelper.get_Components(this, I) as TButton).Visible)
                {
                  ButtonList.Add(TComponentHelper.get_Components(this, I));
                  TotalWidth = TotalWidth + (TComponentHelper.get_Components(this, I) as TButton).Width;
                }
              }
            }
            NewLeft = (this.Width - ((ButtonList.Count - 1) << 3) - TotalWidth) / 2;
            int limit1 = ButtonList.Count - 1;
            for (I = 0; I <= limit1; ++I)
            {
              (ButtonList.get_Items(I) as TButton).Left = NewLeft;
              NewLeft = NewLeft + (ButtonList.get_Items(I) as TButton).Width + 8;
            }
          }
          finally {
            // The list only references the buttons, so freeing it leaves them in place.
            ButtonList.Free();
          }
        }

      /// <summary>
      /// Creates the icon object that Destroy later frees, and sets the font charset to the default
      /// charset.
      /// </summary>
      public TBaseMsgDlgForm(Component AOwner) : base((Component)null) {
          FDlgIcon = new TIcon();
          Font.Charset = (TFontCharset)Windows.DEFAULT_CHARSET;
      }

      /// <summary>
      /// Disposed_ stops the icon from being freed twice if Destroy is called again.
      /// </summary>
      public override void Destroy() {
          if (!Disposed_) {
            FDlgIcon.Free();
            base.Destroy();
            Disposed_ = true;
          }
      }

        [Browsable(false)]
        public TMsgKind MsgKind {
            get {
              return FMsgKind; }
            set { SetMsgKind(value); }
      }

        [Browsable(false)]
        public string MsgKindText {
            get {
              return FMsgKindText; }
      }

        [Browsable(false)]
        public string MainMessage {
            get {
              return FMainMessage; }
            set { SetMainMessage(value); }
      }

        [Browsable(false)]
        public string HelpMessage {
            get {
              return FHelpMessage; }
            set { SetHelpMessage(value); }
      }

        /// <summary>
        /// Read-only view of the code that ParseTitle extracted.
        /// </summary>
        [Browsable(false)]
        public string ErrorCode {
            get {
              return FErrorCode; }
      }

        [Browsable(false)]
        public string MsgNo {
            get {
              return FMsgNo; }
      }

        [Browsable(false)]
        public string HelpTopic {
            get {
              return FHelpTopic; }
            set { FHelpTopic = value; }
      }

        [Browsable(false)]
        public bool DontTellMeAgain {
            get {
              return FDontTellMeAgain; }
      }

        /// <summary>
        /// Synchronized locks on the form instance, so reads and writes of the handler field do not
        /// interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPrintMsgDlg get_OnPrintMsgDlg()
        {
          TPrintMsgDlg result;
          result = FOnPrintMsgDlg;
          return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPrintMsgDlg(TPrintMsgDlg Value)
        {
          FOnPrintMsgDlg = Value;
        }

        /// <summary>
        /// Holds one handler only. Adding replaces any existing handler, and removing clears the
        /// field only when the same handler is passed.
        /// </summary>
        [Browsable(false)]
        public event TPrintMsgDlg OnPrintMsgDlg
        {
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
          {
            set_OnPrintMsgDlg(value);
          }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
          {
            if (FOnPrintMsgDlg == value)
              set_OnPrintMsgDlg(null);
          }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TPrintMsgDlgOk get_OnPrintMsgDlgOk()
        {
          TPrintMsgDlgOk result;
          result = FOnPrintMsgDlgOk;
          return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnPrintMsgDlgOk(TPrintMsgDlgOk Value)
        {
          FOnPrintMsgDlgOk = Value;
        }

        /// <summary>
        /// Follows the same single-handler rule. Through IsPrinterOk, this handler decides whether
        /// descendants enable printing.
        /// </summary>
        [Browsable(false)]
        public event TPrintMsgDlgOk OnPrintMsgDlgOk
        {
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
          {
            set_OnPrintMsgDlgOk(value);
          }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
          {
            if (FOnPrintMsgDlgOk == value)
              set_OnPrintMsgDlgOk(null);
          }
        }

      /// <summary>
      /// Forces the unit holder's class constructor to run before this form type is used.
      /// </summary>
      static TBaseMsgDlgForm() {
          global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiBaseMsgDlgUnit.Units.UiBaseMsgDlgUnit).TypeHandle);
      }

      /// <summary>
      /// CreateNew form constructor that passes its arguments straight to the base form.
      /// </summary>
      [TIdentifier("CreateNew")]
      public TBaseMsgDlgForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Kind) : base(AOwner, Dummy, Kind) {
      }
    }
}
