/*
 * Shows error, warning, information and question messages for the application and defines a few
 * supporting types. The message interface class maps each request to a dialog kind and a title.
 * While the application is running, it creates one of four modal VCL dialog forms, chosen by
 * whether a second text is given, shows it, reads back the don't-tell-again checkbox and frees the
 * form. Once Application.Terminated is set, it falls back to Application.MessageBox instead.
 * Question answers come back as Windows button IDs and are mapped to the caller's result values.
 * TColumnWidths stores three widths and leaves its persistence work to TPersistentHelper, and each
 * metaclass keeps a shared Instance and creates objects of its class.
 */
namespace UiBaseMsgDlgUnit
{
    using System;

    /// <summary>
    /// Byte-sized dialog kind with values 0 to 3 in declared order. ErrMsg produces only mkError,
    /// mkWarning and mkInformation, and the question path always passes mkQuestion.
    /// </summary>
    [Borland.Delphi.TUnitName("UiBaseMsgDlgUnit")]
    public enum TMsgKind : byte
    {
        /// <summary>
        /// If mkQuestion reaches the message-box fallback in ShowDlgWithParams, it has no case of
        /// its own there and gets the error icon from the default branch.
        /// </summary>
        mkQuestion,
        mkError,
        mkWarning,
        mkInformation
    } // of 'TMsgKind'

    /// <summary>
    /// Delegate taking a caption, an error message, an action message, an error memo and an action
    /// memo, all strings, and returning nothing.
    /// </summary>
    [Borland.Delphi.TUnitName("UiBaseMsgDlgUnit")]
    public delegate void TPrintMsgDlg(String Caption, String ErrMsg, String ActionMsg, String ErrMemo, String ActionMemo);
    /// <summary>
    /// Delegate with no parameters that returns a Boolean.
    /// </summary>
    [Borland.Delphi.TUnitName("UiBaseMsgDlgUnit")]
    public delegate Boolean TPrintMsgDlgOk();
} // of 'UiBaseMsgDlgUnit'

// --------------------------------------------------------------------------//
// TColumnWidths
// --------------------------------------------------------------------------//

namespace RecentUsedFilesFrameUnit
{
    using System;

    [Borland.Delphi.TUnitName("RecentUsedFilesFrameUnit")]
    public partial class TColumnWidths : MarshalByRefObject, Borland.Vcl.IPersistent
    {
        /// <summary>
        /// Forces the RecentUsedFilesFrameUnit unit class constructor, so that unit is set up
        /// before any TColumnWidths member is first used.
        /// </summary>
        static TColumnWidths()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RecentUsedFilesFrameUnit.Units.RecentUsedFilesFrameUnit).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false),
        System.CLSCompliant(false)]
        public partial class MetaTColumnWidths : Borland.Delphi.TClass
        {
            /// <summary>
            /// Instance is assigned before the TColumnWidths class constructor is forced. This
            /// order means the shared metaclass is already non-null when any code started from that
            /// constructor runs.
            /// </summary>
            static MetaTColumnWidths()
            {
                Instance = new TColumnWidths.MetaTColumnWidths();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColumnWidths).TypeHandle);
            }
            // -----------------------------------------------------------------------------

            public MetaTColumnWidths()
            {
                // Ties this metaclass object to the TColumnWidths runtime type.
                FInstanceTypeHandle = typeof(TColumnWidths).TypeHandle;
            }
            // -----------------------------------------------------------------------------

            public virtual Object Create(Int32 DateWidth, Int32 FileNameWidth, Int32 DescriptionWidth)
            {
                Object result = default;
                // Factory that builds a TColumnWidths with the three widths and returns it typed
                // as Object. Code holding only the metaclass can create instances this way.
                result = new TColumnWidths(DateWidth, FileNameWidth, DescriptionWidth);
                return result;
            }
            // --------------------------------------------------------------------------

        }
        public TColumnWidths(Int32 DateWidth, Int32 FileNameWidth, Int32 DescriptionWidth) : base()
        {
            // TPersistentHelper.Create is applied to the new object first. After that, the three
            // widths are stored exactly as passed, with no range check, so zero or negative values
            // are kept.
            Borland.Vcl.TPersistentHelper.Create(this);
            this.FDateWidth = DateWidth;
            this.FFileNameWidth = FileNameWidth;
            this.FDescriptionWidth = DescriptionWidth;
        }
        // --------------------------------------------------------------------------


        // ---------------------------------------------------------------------------
        // Public - Deklarations
        [System.ComponentModel.Browsable(true)]
        public Int32 DateWidth
        {
            // The getter and setter go straight to the backing field, with no validation and no
            // notification. FileNameWidth and DescriptionWidth below work the same way, and
            // setting one width never changes another.
            get { return this.FDateWidth; }
            set { this.FDateWidth = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public Int32 FileNameWidth
        {
            get { return this.FFileNameWidth; }
            set { this.FFileNameWidth = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public Int32 DescriptionWidth
        {
            get { return this.FDescriptionWidth; }
            set { this.FDescriptionWidth = value; }
        }

        // ---------------------------------------------------------------------------
        // protected - Declarations
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // All persistence work is left to TPersistentHelper, with this object as the subject.
            Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
        }

        void Borland.Vcl.IPersistent.AssignTo(MarshalByRefObject Dest)
        {
            // The explicit interface member calls the virtual method instead of calling the helper
            // itself. A subclass override is therefore also what callers reach through
            // IPersistent. DefineProperties and GetOwner below follow the same pattern.
            AssignTo(Dest);
        }

        // .......................................
        protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
        {
            Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
        }

        void Borland.Vcl.IPersistent.DefineProperties(Borland.Vcl.TFiler Filer)
        {
            DefineProperties(Filer);
        }

        // -----------------------------------------------------------------------------
        // Borland.Vcl.TPersistent - Methoden
        protected internal virtual MarshalByRefObject GetOwner()
        {
            MarshalByRefObject result = default;
            // Whatever owner TPersistentHelper reports is returned unchanged, including null.
            result = Borland.Vcl.TPersistentHelper.GetOwner(this);
            return result;
        }
        // --------------------------------------------------------------------------

        MarshalByRefObject Borland.Vcl.IPersistent.GetOwner()
        {
            MarshalByRefObject result = default;
            result = GetOwner();
            return result;
        }
        // --------------------------------------------------------------------------


        // ---------------------------------------------------------------------------
        public virtual void Assign(MarshalByRefObject Source)
        {
            // Copying from Source is decided entirely by TPersistentHelper.Assign, with this
            // object as the target.
            Borland.Vcl.TPersistentHelper.Assign(this, Source);
        }
        // --------------------------------------------------------------------------

        public virtual String GetNamePath()
        {
            String result = default;
            result = Borland.Vcl.TPersistentHelper.GetNamePath(this);
            return result;
        }
        // --------------------------------------------------------------------------

        public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
        {
            Borland.Vcl.IDesignerNotify result = default;
            result = Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
            return result;
        }
        // --------------------------------------------------------------------------


        // -----------------------------------------------------------------------------
        // System.TObject - Methoden
        public void Free()
        {
            // Release is handed to TObjectHelper.Free, with this object passed as a plain Object.
            Borland.Delphi.TObjectHelper.Free(this as System.Object);
        }
        // --------------------------------------------------------------------------

        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            Borland.Delphi.TClass result = default;
            result = Borland.Delphi.TObjectHelper.ClassType(this as System.Object);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static String ClassName(TColumnWidths.MetaTColumnWidths Self)
        {
            String result = default;
            // The class-level methods from here on are static and take the metaclass as Self in
            // place of an instance. Each one returns whatever the matching TObjectHelper member
            // returns.
            result = Borland.Delphi.TObjectHelper.ClassName(Self);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static Boolean ClassNameIs(TColumnWidths.MetaTColumnWidths Self, [System.Runtime.InteropServices.In()] String Name)
        {
            Boolean result = default;
            result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
        public static Borland.Delphi.TClass ClassParent(TColumnWidths.MetaTColumnWidths Self)
        {
            Borland.Delphi.TClass result = default;
            result = Borland.Delphi.TObjectHelper.ClassParent(Self);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static Type ClassInfo(TColumnWidths.MetaTColumnWidths Self)
        {
            Type result = default;
            result = Borland.Delphi.TObjectHelper.ClassInfo(Self);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static Boolean InheritsFrom(TColumnWidths.MetaTColumnWidths Self, Borland.Delphi.TClass AClass)
        {
            Boolean result = default;
            result = Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TColumnWidths.MetaTColumnWidths Self, [System.Runtime.InteropServices.In()] String AName)
        {
            System.Reflection.MemberInfo result = default;
            result = Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static String MethodName(TColumnWidths.MetaTColumnWidths Self, System.Reflection.MemberInfo ACode)
        {
            String result = default;
            result = Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        // --------------------------------------------------------------------------

        public System.Object FieldAddress([System.Runtime.InteropServices.In()] String AName)
        {
            System.Object result = default;
            // Looks up the named field through TObjectHelper on this instance and returns the
            // result as an Object.
            result = Borland.Delphi.TObjectHelper.FieldAddress(this as System.Object, AName);
            return result;
        }
        // --------------------------------------------------------------------------

        public void Dispatch(ref System.Object Message)
        {
            // Message is passed by reference, so the helper can replace the object the caller
            // holds.
            Borland.Delphi.TObjectHelper.Dispatch(this as System.Object, ref Message);
        }
        // --------------------------------------------------------------------------

    } // of 'TColumnWidths'
} // of 'RecentUsedFilesFrameUnit'
// --------------------------------------------------------------------------//
// TCyveviaMessageInterface
// --------------------------------------------------------------------------//
// -----------------------------------------------------------------------------
// File         : WelvoDex.pas
// Description  : Stellt fuer die Anwendung die Interface zur Anzeige der
//               Messages zur Verfuegung
// ----------------------------------------------------------------------------- 

namespace WelvoDex
{
    using System;
    using CYVEVIAMessagesUnit;

    // Globale Messages ............
    [Borland.Delphi.TUnitName("WelvoDex")]
    public partial class TCyveviaMessageInterface : CYVEVIAMessagesUnit.IMEPMessages
    {
        /// <summary>
        /// Maps the caller's kind to a dialog kind, builds the title from ErrorCode and shows a
        /// non-question dialog. DontTellAgain returns the checkbox state only when a dialog form
        /// was actually shown; on the message-box path it keeps its incoming value.
        /// </summary>
        internal void ErrMsg(TErrMsgKind Kind, Int32 ErrorCode, [System.Runtime.InteropServices.In()] String Msg, String Action, String HelpTopic, Boolean ShowDontTellAgain, ref Boolean DontTellAgain)
        {
            UiBaseMsgDlgUnit.TMsgKind MsgKind = default;
            switch (Kind)
            {
                case TErrMsgKind.emsgError:
                    MsgKind = UiBaseMsgDlgUnit.TMsgKind.mkError;
                    break;
                case TErrMsgKind.emsgWarning:
                    MsgKind = UiBaseMsgDlgUnit.TMsgKind.mkWarning;
                    break;
                case TErrMsgKind.emsgInfo:
                    MsgKind = UiBaseMsgDlgUnit.TMsgKind.mkInformation;
                    break;
                // Any other kind, including a value outside the declared enum, is shown as an
                // error.
                default:
                    MsgKind = UiBaseMsgDlgUnit.TMsgKind.mkError;
                    break;
            } // of switch
            // Example: with application title "Tool", ErrorCode 17 gives the title "Tool   17",
            // while ErrorCode 0 gives just "Tool".
            ShowDlgWithParams(MsgKind, CreateTitle(ErrorCode), Msg, Action, HelpTopic, ShowDontTellAgain, ref DontTellAgain);
        }

        void IMEPMessages.ErrMsg(TErrMsgKind Kind, Int32 ErrorCode, [System.Runtime.InteropServices.In()] String Msg, String Action, String HelpTopic, Boolean ShowDontTellAgain, ref Boolean DontTellAgain)
        {
            // The interface member only forwards to the internal method, so behaviour changes
            // belong there.
            ErrMsg(Kind, ErrorCode, Msg, Action, HelpTopic, ShowDontTellAgain, ref DontTellAgain);
        }

        // ---------------------------------------------------------------------------


        internal TAskMsgResult AskMsg(Int32 ErrorCode, [System.Runtime.InteropServices.In()] String Msg, String Action, TAskMsgBtn Buttons, String HelpTopic, TAskMsgDefaultBtn Default, Boolean ShowDontAskAgain, ref Boolean DontAskAgain)
        {
            TAskMsgResult result = default;
            // The title is built from 0, so question dialogs always carry the bare application
            // title whatever ErrorCode holds. The returned value is compared with the Windows
            // button IDs, so the question forms have to return those IDs as their modal results
            // for this mapping to hold.
            switch (ShowQuestionDlgWithParams(CreateTitle(0), Msg, Action, Buttons, HelpTopic, Default, ShowDontAskAgain, ref DontAskAgain))
            {
                case Borland.Vcl.Units.Windows.IDYES:
                    result = TAskMsgResult.amrYes;
                    break;
                case Borland.Vcl.Units.Windows.IDNO:
                    result = TAskMsgResult.amrNo;
                    break;
                case Borland.Vcl.Units.Windows.IDOK:
                    result = TAskMsgResult.mrOK;
                    break;
                case Borland.Vcl.Units.Windows.IDCANCEL:
                    result = TAskMsgResult.mrCancel;
                    break;
                // Any other code, such as a form closed without one of these buttons, is treated
                // as Cancel.
                default:
                    result = TAskMsgResult.mrCancel;
                    break;
            } // of switch
            return result;
        }

        TAskMsgResult IMEPMessages.AskMsg(Int32 ErrorCode, [System.Runtime.InteropServices.In()] String Msg, String Action, TAskMsgBtn Buttons, String HelpTopic, TAskMsgDefaultBtn Default, Boolean ShowDontAskAgain, ref Boolean DontAskAgain)
        {
            // Forwards unchanged, passing DontAskAgain back to the caller by reference.
            return AskMsg(ErrorCode, Msg, Action, Buttons, HelpTopic, Default, ShowDontAskAgain, ref DontAskAgain);
        }

        /// <summary>
        /// Called on each newly created dialog form before Init. The body is empty, so the call
        /// leaves the form as it was.
        /// </summary>
        internal static void InitPrinter(UiBaseMsgDlgUnit.TBaseMsgDlgForm MsgDlg)
        {
        }


        // ---------------------------------------------------------------------------
        // TCyveviaMessageInterface
        // private Methoden

        // ---------------------------------------------------------------------------
        internal static void ShowDlgWithParams(UiBaseMsgDlgUnit.TMsgKind aMsgKind, [System.Runtime.InteropServices.In()] String Title, [System.Runtime.InteropServices.In()] String Msg1, [System.Runtime.InteropServices.In()] String Msg2, [System.Runtime.InteropServices.In()] String HelpTopic, Boolean ShowDontTellMeAgain, ref Boolean CheckedDontTellMeAgain)
        {
            // Flag is only used on the message-box path below.
            Int32 Flag = default;
            // While the application is running, a modal VCL form is used. Once
            // Application.Terminated is set, Application.MessageBox is used instead, and that path
            // has no help topic and no don't-tell-again checkbox.
            if (!Borland.Vcl.Units.Forms.Application.Terminated)
            {
                UiBaseMsgDlgUnit.TBaseMsgDlgForm MsgDlg = default;
                // A non-empty Msg2 selects the extended form that shows a second text, and a null
                // or empty Msg2 selects the simple form. The same test is repeated below to pick
                // the matching Init cast, so the two tests must stay in step or the cast throws
                // InvalidCastException.
                if (!String.IsNullOrEmpty(Msg2))
                {
                    MsgDlg = new UiMsgDlgExFormUnit.TMsgDlgExForm(null);
                }
                else
                {
                    MsgDlg = new UiMsgDlgFormUnit.TMsgDlgForm(null);
                } // of if
                // The try starts only after the form exists, so the finally always frees exactly
                // the form that was created.
                try
                {
                    InitPrinter(MsgDlg);
                    if (!String.IsNullOrEmpty(Msg2))
                    {
                        ((UiMsgDlgExFormUnit.TMsgDlgExForm)(MsgDlg)).Init(Title, aMsgKind, Msg1, Msg2, HelpTopic, ShowDontTellMeAgain, CheckedDontTellMeAgain);
                    }
                    else
                    {
                        ((UiMsgDlgFormUnit.TMsgDlgForm)(MsgDlg)).Init(Title, aMsgKind, Msg1, Msg2, HelpTopic, ShowDontTellMeAgain, CheckedDontTellMeAgain);
                    }
                    // The modal result is discarded here, because these dialogs only report
                    // something and ask nothing.
                    IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal(MsgDlg, null);
                    // The checkbox state is read while the form is still alive, before FreeForm in
                    // the finally. If Init or ShowModal throws, this line is skipped and the
                    // caller's flag keeps its incoming value.
                    CheckedDontTellMeAgain = MsgDlg.DontTellMeAgain;
                }
                finally
                {
                    // Runs on the normal path and on an exception alike, so the form is released
                    // every time.
                    IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm(MsgDlg);
                }
            }
            else
            {
                // Every kind gets a single OK button. mkQuestion and any unlisted value fall
                // through to the default branch and get the error icon.
                switch (aMsgKind)
                {
                    case UiBaseMsgDlgUnit.TMsgKind.mkError:
                        Flag = Borland.Vcl.Units.Windows.MB_OK | Borland.Vcl.Units.Windows.MB_ICONERROR;
                        break;
                    case UiBaseMsgDlgUnit.TMsgKind.mkWarning:
                        Flag = Borland.Vcl.Units.Windows.MB_OK | Borland.Vcl.Units.Windows.MB_ICONWARNING;
                        break;
                    case UiBaseMsgDlgUnit.TMsgKind.mkInformation:
                        Flag = Borland.Vcl.Units.Windows.MB_OK | Borland.Vcl.Units.Windows.MB_ICONINFORMATION;
                        break;
                    default:
                        Flag = Borland.Vcl.Units.Windows.MB_OK | Borland.Vcl.Units.Windows.MB_ICONERROR;
                        break;
                } // of switch
                // Msg1 and Msg2 are joined with a blank line between them, so an empty Msg2 leaves
                // Msg1 followed by two line breaks. CheckedDontTellMeAgain is not changed on this
                // path.
                Borland.Vcl.Units.Forms.Application.MessageBox(String.Concat(Msg1, "\r\n\r\n", Msg2), Title, Flag);
            } // of if
        }

        // ---------------------------------------------------------------------------


        internal static UInt16 ShowQuestionDlgWithParams([System.Runtime.InteropServices.In()] String Title, [System.Runtime.InteropServices.In()] String Msg1, [System.Runtime.InteropServices.In()] String Msg2, TAskMsgBtn Button, [System.Runtime.InteropServices.In()] String HelpTopic, TAskMsgDefaultBtn Default, Boolean ShowDontTellMeAgain, ref Boolean CheckedDontTellMeAgain)
        {
            // Holds the button ID from the form or the message box, narrowed to UInt16 for the
            // switch in AskMsg.
            UInt16 result = default;
            Int32 Flag = default;

            // The same running-versus-terminated choice as in ShowDlgWithParams. Here the fallback
            // message box also ignores HelpTopic, Default and the checkbox.
            if (!Borland.Vcl.Units.Forms.Application.Terminated)
            {
                UiBaseMsgDlgUnit.TBaseMsgDlgForm MsgDlg = default;
                // The test is written the other way round from ShowDlgWithParams: an empty Msg2
                // selects the simple question form and a non-empty one selects the extended form.
                // The Init branch below must use the same condition, or the cast fails.
                if (String.IsNullOrEmpty(Msg2))
                {
                    MsgDlg = new UiQuestionDlgFormUnit.TQuestionDlgForm(null);
                }
                else
                {
                    MsgDlg = new UiQuestionDlgExFormUnit.TQuestionDlgExForm(null);
                } // of if
                // The try is entered only once the form exists, so the finally frees the form
                // created just above.
                try
                {
                    InitPrinter(MsgDlg);
                    if (String.IsNullOrEmpty(Msg2))
                    {
                        ((UiQuestionDlgFormUnit.TQuestionDlgForm)(MsgDlg)).Init(Title, UiBaseMsgDlgUnit.TMsgKind.mkQuestion, Msg1, Msg2, Button, HelpTopic, Default, ShowDontTellMeAgain, CheckedDontTellMeAgain);
                    }
                    else
                    {
                        ((UiQuestionDlgExFormUnit.TQuestionDlgExForm)(MsgDlg)).Init(Title, UiBaseMsgDlgUnit.TMsgKind.mkQuestion, Msg1, Msg2, Button, HelpTopic, Default, ShowDontTellMeAgain, CheckedDontTellMeAgain);
                    }
                    // The modal result is narrowed to 16 bits, and AskMsg then maps it from the
                    // Windows button IDs.
                    result = (UInt16)IDelphiFormServiceUnit.TDelphiFormServiceHelper.ShowModal(MsgDlg, null);
                    // Read before the finally frees the form. If ShowModal throws, the caller's
                    // flag keeps its incoming value.
                    CheckedDontTellMeAgain = MsgDlg.DontTellMeAgain;
                }
                finally
                {
                    // Releases the form on every path, including exceptions from Init or
                    // ShowModal.
                    IDelphiFormServiceUnit.TDelphiFormServiceHelper.FreeForm(MsgDlg);
                }
            }
            else
            {
                // Every message box on this path carries the question icon, and the button set is
                // OR-ed in according to Button.
                Flag = Borland.Vcl.Units.Windows.MB_ICONQUESTION;
                // A Button value not listed here leaves only MB_ICONQUESTION in Flag, so no button
                // flag is added.
                switch (Button)
                {
                    case TAskMsgBtn.ambBtnYesNo:
                        Flag |= Borland.Vcl.Units.Windows.MB_YESNO;
                        break;
                    case TAskMsgBtn.abYesNoCancel:
                        Flag |= Borland.Vcl.Units.Windows.MB_YESNOCANCEL;
                        break;
                    case TAskMsgBtn.abOkCancel:
                        Flag |= Borland.Vcl.Units.Windows.MB_OKCANCEL;
                        break;
                } // of switch
                // The raw MessageBox return, for example IDYES or IDCANCEL, becomes the result
                // that AskMsg maps to its answer values.
                result = (UInt16)Borland.Vcl.Units.Forms.Application.MessageBox(String.Concat(Msg1, "\r\n\r\n", Msg2), Title, Flag);
            } // of if
            return result;
        }
        // ---------------------------------------------------------------------------

        public static String CreateTitle(Int32 MsgId)
        {
            // Starts from Application.Title and appends three spaces and the decimal MsgId only
            // when MsgId is non-zero. For example, -5 gives "Title   -5" and 0 gives "Title".
            String result = default;
            result = Borland.Vcl.Units.Forms.Application.Title;
            if (MsgId != 0)
            {
                result = String.Concat(result, "   ", Borland.Vcl.Units.SysUtils.IntToStr(MsgId));
            } // of if
            return result;
        }
        // ---------------------------------------------------------------------------

        // ---------------------------------------------------------------------------
        // System.TObject - Methoden
        public void Free()
        {
            // Release is handed to TObjectHelper.Free, with this instance passed as a plain
            // Object.
            Borland.Delphi.TObjectHelper.Free(this as System.Object);
        }
        // --------------------------------------------------------------------------

        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
        public Borland.Delphi.TClass ClassType()
        {
            Borland.Delphi.TClass result = default;
            // Returns the metaclass that TObjectHelper reports for this instance.
            result = Borland.Delphi.TObjectHelper.ClassType(this as System.Object);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static String ClassName(TCyveviaMessageInterface.MetaTCyveviaMessageInterface Self)
        {
            String result = default;
            // Static class-level methods like this one take the metaclass as Self and return
            // whatever the matching TObjectHelper member returns.
            result = Borland.Delphi.TObjectHelper.ClassName(Self);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static Boolean ClassNameIs(TCyveviaMessageInterface.MetaTCyveviaMessageInterface Self, [System.Runtime.InteropServices.In()] String Name)
        {
            Boolean result = default;
            result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
        public static Borland.Delphi.TClass ClassParent(TCyveviaMessageInterface.MetaTCyveviaMessageInterface Self)
        {
            Borland.Delphi.TClass result = default;
            result = Borland.Delphi.TObjectHelper.ClassParent(Self);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static Type ClassInfo(TCyveviaMessageInterface.MetaTCyveviaMessageInterface Self)
        {
            Type result = default;
            result = Borland.Delphi.TObjectHelper.ClassInfo(Self);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static Boolean InheritsFrom(TCyveviaMessageInterface.MetaTCyveviaMessageInterface Self, Borland.Delphi.TClass AClass)
        {
            Boolean result = default;
            result = Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TCyveviaMessageInterface.MetaTCyveviaMessageInterface Self, [System.Runtime.InteropServices.In()] String AName)
        {
            System.Reflection.MemberInfo result = default;
            result = Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        // --------------------------------------------------------------------------

        [Borland.Delphi.TMethod(4u)]
        public static String MethodName(TCyveviaMessageInterface.MetaTCyveviaMessageInterface Self, System.Reflection.MemberInfo ACode)
        {
            String result = default;
            result = Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        // --------------------------------------------------------------------------

        public System.Object FieldAddress([System.Runtime.InteropServices.In()] String AName)
        {
            System.Object result = default;
            // Looks up the named field through TObjectHelper on this instance.
            result = Borland.Delphi.TObjectHelper.FieldAddress(this as System.Object, AName);
            return result;
        }
        // --------------------------------------------------------------------------

        public void Dispatch(ref System.Object Message)
        {
            // Message is passed by reference, so the helper may replace the caller's object.
            Borland.Delphi.TObjectHelper.Dispatch(this as System.Object, ref Message);
        }
        // --------------------------------------------------------------------------

        // ---------------------------------------------------------------------------
        static TCyveviaMessageInterface()
        {
            // Ensures the WelvoDex unit and all its dialog units are initialized before this class
            // is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WelvoDex.Units.WelvoDex).TypeHandle);
        }
        // ---------------------------------------------------------------------------


        [System.Runtime.InteropServices.ComVisible(false),
        System.CLSCompliant(false)]
        public partial class MetaTCyveviaMessageInterface : Borland.Delphi.TClass
        {
            public MetaTCyveviaMessageInterface()
            {
                // Ties this metaclass object to the message interface runtime type.
                FInstanceTypeHandle = typeof(global::WelvoDex.TCyveviaMessageInterface).TypeHandle;
            }
            // ---------------------------------------------------------------------------

            // ---------------------------------------------------------------------------
            static MetaTCyveviaMessageInterface()
            {
                // Instance is set before the class constructor of the message interface is forced.
                // That constructor in turn forces the WelvoDex unit, so Instance already exists by
                // the time that chain runs.
                Instance = new TCyveviaMessageInterface.MetaTCyveviaMessageInterface();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::WelvoDex.TCyveviaMessageInterface).TypeHandle);
            }
            // ---------------------------------------------------------------------------

            public virtual Object Create()
            {
                Object result = default;
                // Creates a new message interface with no arguments and returns it typed as
                // Object.
                result = new TCyveviaMessageInterface();
                return result;
            }
            // --------------------------------------------------------------------------



            // ---------------------------------------------------------------------------
        }
        /// <summary>
        /// Parameterless constructor; the static constructor above has already run before the first
        /// instance is built.
        /// </summary>
        public TCyveviaMessageInterface() : base() { }
        // --------------------------------------------------------------------------


    } // of 'TCyveviaMessageInterface'
} // of 'WelvoDex'
// --------------------------------------------------------------------------//
// TSplashForm
// --------------------------------------------------------------------------//

namespace SplashFormUnit
{
    using System;
    using Borland.Vcl;

    [Borland.Delphi.TUnitName("SplashFormUnit")]
    public partial class TSplashForm : TForm
    {
        [System.Runtime.InteropServices.ComVisible(false),
        System.CLSCompliant(false)]
        public partial class MetaTSplashForm : TForm.MetaTForm
        {
            public MetaTSplashForm()
            {
                // Ties this metaclass object to the TSplashForm runtime type.
                FInstanceTypeHandle = typeof(TSplashForm).TypeHandle;
                // Links this metaclass to the shared TForm metaclass as its parent.
                FClassParent = TForm.MetaTForm.Instance;
            }
            // ---------------------------------------------------------------------------

            // ---------------------------------------------------------------------------
            static MetaTSplashForm()
            {
                // Instance is assigned before the TSplashForm class constructor is forced, so it
                // is non-null once that initializer runs.
                Instance = new TSplashForm.MetaTSplashForm();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSplashForm).TypeHandle);
            }
            // ---------------------------------------------------------------------------

            public override Object Create(System.ComponentModel.Component AOwner)
            {
                Object result = default;
                // Creates the splash form with the given owner and returns it typed as Object.
                result = new TSplashForm(AOwner);
                return result;
            }
            // --------------------------------------------------------------------------

            public override Object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] Int32 Dummy, [System.Runtime.InteropServices.In()][System.Runtime.InteropServices.DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Dummy2)
            {
                Object result = default;
                // Passes the owner and both dummy arguments unchanged to the matching TSplashForm
                // constructor. When omitted, the dummies default to 0 and to the default value of
                // their type.
                result = new TSplashForm(AOwner, Dummy, Dummy2);
                return result;
            }
            // --------------------------------------------------------------------------

        }
    } // of 'TSplashForm'
} // of 'SplashFormUnit'
