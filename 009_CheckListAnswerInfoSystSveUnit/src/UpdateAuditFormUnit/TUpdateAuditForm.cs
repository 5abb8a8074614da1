using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Vcl.Units;
using ColorStyleUnit;
using ReTypes;
using MvModelUnit;
using BaseAppStorageUnit;
using AuditStorageUnit;
using AccountUnit;
using MvAuditStepModelsUnit;
using CYVEVIAMessagesUnit;
using LogNetUnit;
using MvUtilsUnit;
using CompDataUnit;
using MvMemoEditFormUnit;
using RiskFrameUnit;
using MvCompanyDescriptionUnit;
using MvRoutineDescriptionUnit;
using CnvProfilesUnit;
using static UpdateAuditFormUnit.Units.UpdateAuditFormUnit;
using static AuditAppUnit.Units.AuditAppUnit;
using static Borland.Vcl.Units.Forms;
using Math = System.Math;

namespace UpdateAuditFormUnit
{
    [Borland.Delphi.TUnitNameAttribute("UpdateAuditFormUnit")]
    public partial class TUpdateAuditForm : Borland.Vcl.TForm
    {
        /// <summary>
        /// Result of FindLoadedTemplateStepList: the loaded template's node for CurrPost and that
        /// node's audit-step-list. A fresh value has both null, and they stay null when no template
        /// is loaded or the template has no such post, so callers test the step list for null
        /// before use.
        /// </summary>
        private struct TAuditStepListByTemplateUpdate
        {
            public MvModelUnit.TMd CurrentPostModel_LoadedTemplate;
            public MvModelUnit.TMd AuditStepListCurrentPostModel_LoadedTemplate;
        }

        /// <summary>
        /// Wraps the output list so AddAssertionRef can append to it by reference while skipping
        /// refs already present.
        /// </summary>
        private struct TAssertionRefList
        {
            public Borland.Vcl.TStringList ResultList;
        }

        /// <summary>
        /// Carries the storage unit into HasDoubleGuids, which is static and takes the record by
        /// reference.
        /// </summary>
        private struct TStorageRec
        {
            public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
        }

        /// <summary>
        /// Bit tested in the owner-draw State. When it is set, file rows keep the canvas's own font
        /// colour instead of the row's TestColor, and header rows skip the button-face fill.
        /// </summary>
        private const int OwnerDrawSelected = 1;

        public Borland.Vcl.TPanel MainPanel;
        public Borland.Vcl.TListBox ClientListBox;
        public Borland.Vcl.TBitBtn UpdateHeaderBitBtn;
        public Borland.Vcl.TListBox MainListBox;
        public Borland.Vcl.TListBox StepsListBox;
        public Borland.Vcl.TImageList ImageList;
        public Borland.Vcl.TApplicationEvents ApplicationEvents;
        public Borland.Vcl.TCheckBox SelectCheckBox;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel Label4;
        public Borland.Vcl.TSpeedButton RemoveDblButton;
        public Borland.Vcl.TTimer SearchTimer;
        public Borland.Vcl.TShape Shape2;
        public Borland.Vcl.TShape Shape1;
        public Borland.Vcl.TPanel Top_Panel;
        public Borland.Vcl.TPanel Template_Panel;
        public Borland.Vcl.TComboBox TemplateSelectionComboBox;
        public Borland.Vcl.TShape Shape3;
        public Borland.Vcl.TLabel Label5;
        public Borland.Vcl.TPanel Button_Panel;
        public Borland.Vcl.TButton DeleteButton;
        public Borland.Vcl.TButton VersionNrButton;
        public Borland.Vcl.TPanel Post_Panel;
        public Borland.Vcl.TLabel Label7;
        public Borland.Vcl.TComboBox SelectionMainComboBox;
        public Borland.Vcl.TLabel Label3;
        public Borland.Vcl.TComboBox ProgrammeComboBox;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TShape Shape4;
        public Borland.Vcl.TPanel Information_Panel;
        public Borland.Vcl.TLabel TeplateType_Label;
        public Borland.Vcl.TLabel Label8;
        public Borland.Vcl.TLabel Label15;
        public Borland.Vcl.TButton Button1;
        public Borland.Vcl.TLabel ChoosenATG_Label;
        /// <summary>
        /// Backing field of the Post property; InitPost can also fill it from FModel.
        /// </summary>
        internal string FPost;
        /// <summary>
        /// Post ids shown in ProgrammeComboBox, in the same order, offset by one: FPostList[i]
        /// belongs to combo item i + 1 because item 0 is the all-posts entry.
        /// </summary>
        internal Borland.Vcl.TStringList FPostList;
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal AuditStorageUnit.TAuditStorageUnit FAuditStorageUnit;
        /// <summary>
        /// One TRow per StepsListBox item, in the same order. Every add to FList goes with an add
        /// to StepsListBox, and loops over FList use StepsListBox.Count as their bound, so the two
        /// must stay the same length.
        /// </summary>
        internal Borland.Vcl.TObjectList FList;
        /// <summary>
        /// One TRowCommon per MainListBox item, in the same order; kept in step with MainListBox
        /// exactly as FList is with StepsListBox.
        /// </summary>
        internal Borland.Vcl.TObjectList FListCommon;
        /// <summary>
        /// Id of the post that UpdateLists and FindLoadedTemplateStepList read. The all-posts loops
        /// set it, together with Post, to each post in turn before calling UpdateLists.
        /// </summary>
        internal string CurrPost;
        /// <summary>
        /// Index into FList that UpdateLists reads for fromClient; UpdateSelectedStepsViewData
        /// copies StepsListBox.ItemIndex into it just before that call. CurrentIndexMain plays the
        /// same part for FListCommon and fromMain.
        /// </summary>
        internal int CurrentIndex;
        internal int CurrentIndexMain;
        internal CYVEVIAModelUnit.TMEPModel FModel;
        internal string FileNameComplete;
        /// <summary>
        /// True only while DeleteAuditStep deletes a model; PrintOrCalcHeight returns 0 and draws
        /// nothing during that time.
        /// </summary>
        internal bool MultipleDeleteProcess;
        /// <summary>
        /// Three-part version numbers filled by SetActionBankVersions and compared in ShowDlg
        /// through ConversionRequired. Being static, they are shared by every form instance and
        /// keep the values of the last template load.
        /// </summary>
        internal static int[] TemplateVersionArr = new int[3];
        internal static int[] ModelVersionArr = new int[3];
        /// <summary>
        /// Full path of the template file that LoadTemplateDataModel reads. It must be set before
        /// each load; ResolveUsedTemplateFileName, FillTemplateSelectionComboBox and
        /// TemplateSelectionComboBoxChange set it.
        /// </summary>
        internal static string WKFileName_Using;
        /// <summary>
        /// The audit-programme-list of the last loaded template. FindLoadedTemplateStepList looks
        /// up CurrPost in it, so every comparison in UpdateLists depends on the last successful
        /// load.
        /// </summary>
        internal static MvModelUnit.TMd AuditProgrammeListModel_LoadedTemplate;
        public static string FTemplateVersion;
        /// <summary>
        /// Set by ShowDlg; while true, template rows show "[konv...]" in place of their post type
        /// text.
        /// </summary>
        public static bool FConversionRequired;
        /// <summary>
        /// Delegate that ConvertProcesses and ConvertStepAssertionsOnPost call to rewrite
        /// comma-separated assertion refs; it must be assigned before either of them runs.
        /// </summary>
        public static TAssertionUpdater AssertionUpdater;
        /// <summary>
        /// After a yes answer, deletes from the audit file the step of every file row whose Update
        /// stage is asOn, then empties StepsListBox.
        /// </summary>
        public void DeleteButtonClick(object Sender)
        {
            if (TMEPMessages.AskMsg(
                    1085,
                    "Vil du slette udvalgte handlinger?",
                    TAskMsgBtn.ambBtnYesNo
                ) == TAskMsgResult.amrYes)
            {
                TLog.Msg(
                    TLog.fb.bop,
                    "{5AA3AB50-C738-46D4-B296-4C26E91BEC0C}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "TUpdateAuditForm.DeleteButtonClick START"
                );
                TStepMd StepModel;
                int I;
                int Last;
                // The bound comes from StepsListBox.Count, relying on FList holding exactly one
                // row per item.
                Last = StepsListBox.Count - 1;
                for (I = 0; I <= Last; I++)
                {
                    StepModel = (FList[I] as TRow).StepModel;
                    if (StepModel.Update == TUpdateStages.asOn)
                    {
                        // DeleteAuditStep raises MultipleDeleteProcess around the delete, so a
                        // repaint triggered in between measures 0 and draws nothing.
                        DeleteAuditStep(StepModel);
                    }
                }

                StepsListBox.Clear();
                TLog.Msg(
                    TLog.fb.bop,
                    "{A08E9AC5-06F4-446D-ACAD-C54050A0D89F}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "TUpdateAuditForm.DeleteButtonClick END"
                );
            }
        }
        /// <summary>
        /// Switches the template being compared: it clears WKFileName_Using, takes the selected
        /// item's file unless the item is marked as an own template, reloads the template model and
        /// rebuilds the whole view for all posts through BaseUpdateLists.
        /// </summary>
        public void TemplateSelectionComboBoxChange(object Sender)
        {
            Screen.Cursor = Controls.crHourGlass;
            WKFileName_Using = "";
            ProgrammeComboBox.Enabled = true;
            SelectionMainComboBox.Enabled = true;
            // An own template leaves WKFileName_Using empty for the load below.
            if (!(TemplateSelectionComboBox.Items.get_Objects(TemplateSelectionComboBox.ItemIndex) as TTemplate).FOwnTemplate)
            {
                WKFileName_Using = (TemplateSelectionComboBox.Items.get_Objects(TemplateSelectionComboBox.ItemIndex) as TTemplate).FTemplateFile;
            }

            TLog.Msg(
                TLog.fb.bop,
                "{784E9F23-921A-4192-ACE0-49C044C9F594}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "TemplateSelectionComboBox.ItemIndex: " + SysUtils.IntToStr(TemplateSelectionComboBox.ItemIndex) + "  TUpdateAuditForm.TemplateSelectionComboBoxChange"
            );
            TLog.Msg(
                TLog.fb.bop,
                "{03D733AC-FDC3-487F-8F6A-6376F284126D}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "WKFileName_Using: " + WKFileName_Using + "  TUpdateAuditForm.TemplateSelectionComboBoxChange"
            );
            // The result is only logged; the rebuild below runs whether or not the load succeeded,
            // and when the file can't be read AuditProgrammeListModel_LoadedTemplate keeps its
            // earlier value.
            if (LoadTemplateDataModel(TUpdateAuditForm.oa.bxj, FAppStorageUnit))
            {
                TLog.Msg(
                    TLog.fb.bop,
                    "{EDF26FFF-E2ED-4678-A68D-B828F512C3A1}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "LoadTemplateDataModel = TRUE:   TUpdateAuditForm.TemplateSelectionComboBoxChange"
                );
            }

            // Item 0 is the all-posts entry that UpdateProgrammeList adds first.
            ProgrammeComboBox.ItemIndex = 0;
            BaseUpdateLists();
            Screen.Cursor = Controls.crDefault;
        }
        /// <summary>
        /// Ticks or clears every row in both lists; the update button is enabled exactly while the
        /// box is checked.
        /// </summary>
        public void SelectCheckBoxClick(object Sender)
        {
            if (SelectCheckBox.Checked)
            {
                FillCheckBoxes();
            }
            else
            {
                ResetCheckBoxes();
            }

            UpdateHeaderBitBtn.Enabled = SelectCheckBox.Checked;
        }
        /// <summary>
        /// Measures a template row by running the shared paint routine with Calc true and an empty
        /// rect, so nothing is painted and only the height is returned.
        /// </summary>
        public void MainListBoxMeasureItem(Borland.Vcl.TWinControl Control, int Index, ref int Height)
        {
            Height = PrintOrCalcHeightCommon(Control, true, Index, Types.Rect(0, 0, 0, 0), default(Borland.Vcl.TOwnerDrawState));
        }
        /// <summary>
        /// Toggles the tick of the template row only when the press falls inside the icon drawn at
        /// the row's top left, offset by one pixel and as large as ImageList. For a 16 by 16 image
        /// list and a row whose Top is 40, Y must lie strictly between 41 and 57 and X strictly
        /// between Left + 1 and Left + 17.
        /// </summary>
        public void MainListBoxMouseDown(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
        {
            int I;
            TRect R;
            I = MainListBox.ItemAtPos(Types.Point(X, Y), true);
            R = MainListBox.ItemRect(I);
            if (Y > (R.Top + 1))
            {
                if (Y < (R.Top + 1 + ImageList.Height))
                {
                    if (X > (R.Left + 1))
                    {
                        if (X < (R.Left + 1 + ImageList.Width))
                        {
                            ToggleActiveOnSelectedStepCommon(false, false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens the template step's text in the modal memo form; header rows without a step model
        /// are ignored.
        /// </summary>
        public void MainListBoxDblClick(object Sender)
        {
            TRowCommon CurrentRow;
            System.String Txt;
            if (MainListBox.ItemIndex >= 0)
            {
                CurrentRow = FListCommon[MainListBox.ItemIndex] as TRowCommon;
                if (CurrentRow.StepModelCommon != null)
                {
                    Txt = CurrentRow.StepModelCommon.Text;
                    MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(MvMemoEditFormUnit.TMvMemoEditForm.__nc95882dab095eb541ceb7056.__nb235c1e93c71e7796b98d39c, true, ref Txt);
                }
            }
        }
        /// <summary>
        /// Measures a file row through PrintOrCalcHeight in measuring mode, with an empty rect.
        /// </summary>
        public void StepsListBoxMeasureItem(Borland.Vcl.TWinControl Control, int Index, ref int Height)
        {
            Height = PrintOrCalcHeight(Control, true, Index, Types.Rect(0, 0, 0, 0), default(Borland.Vcl.TOwnerDrawState));
        }
        /// <summary>
        /// Paints a file row; the same routine as measuring, with Calc false and the real item
        /// rect.
        /// </summary>
        public void StepsListBoxDrawItem(Borland.Vcl.TWinControl Control, int Index, Borland.Vcl.TRect Rect, Borland.Vcl.TOwnerDrawState State)
        {
            PrintOrCalcHeight(Control, false, Index, Rect, State);
            MainListBox.ShowHint = true;
            StepsListBox.ShowHint = true;
        }
        /// <summary>
        /// Same hit test as for MainListBox, here toggling the selected file row and mirroring its
        /// stage to template rows with the same Guid.
        /// </summary>
        public void StepsListBoxMouseDown(System.Object Sender, Borland.Vcl.TMouseButton Button, Borland.Vcl.TShiftState Shift, int X, int Y)
        {
            int I;
            TRect R;
            I = StepsListBox.ItemAtPos(Types.Point(X, Y), true);
            R = StepsListBox.ItemRect(I);
            if (Y > (R.Top + 1))
            {
                if (Y < (R.Top + 1 + ImageList.Height))
                {
                    if (X > (R.Left + 1))
                    {
                        if (X < (R.Left + 1 + ImageList.Width))
                        {
                            ToggleActiveOnSelectedStep(false, false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Opens the file step's text in the modal memo form; header rows without a step model are
        /// ignored.
        /// </summary>
        public void StepsListBoxDblClick(object Sender)
        {
            TRow CurrentRow;
            System.String Txt;
            if (StepsListBox.ItemIndex >= 0)
            {
                CurrentRow = FList[StepsListBox.ItemIndex] as TRow;
                if (CurrentRow.StepModel != null)
                {
                    Txt = CurrentRow.StepModel.Text;
                    MvMemoEditFormUnit.TMvMemoEditForm.CreateModal(MvMemoEditFormUnit.TMvMemoEditForm.__nc95882dab095eb541ceb7056.__nb235c1e93c71e7796b98d39c, true, ref Txt);
                }
            }
        }
        /// <summary>
        /// Records both selections first, because UpdateLists with fromClient reads FList at
        /// CurrentIndex; it then selects the template row with the same Guid. fromClient never
        /// resets the lists.
        /// </summary>
        public void StepsListBoxClick(object Sender)
        {
            if (StepsListBox.ItemIndex >= 0)
            {
                UpdateSelectedStepsViewData();
                Screen.Cursor = Controls.crHourGlass;
                UpdateLists(FAuditStorageUnit, TSelection.fromClient);
                Screen.Cursor = Controls.crDefault;
                MainListBox.ShowHint = true;
                StepsListBox.ShowHint = true;
            }
        }
        /// <summary>
        /// Paints a template row with the same routine used for measuring, with Calc false.
        /// </summary>
        public void MainListBoxDrawItem(Borland.Vcl.TWinControl Control, int Index, Borland.Vcl.TRect Rect, Borland.Vcl.TOwnerDrawState State)
        {
            PrintOrCalcHeightCommon(Control, false, Index, Rect, State);
            MainListBox.ShowHint = true;
            StepsListBox.ShowHint = true;
        }
        /// <summary>
        /// After a yes answer, writes the ticked template data into the file. The first pass
        /// updates existing file steps that are paired by Guid, the second creates steps the listed
        /// file rows lack, and then the lists are rebuilt and all ticks cleared.
        /// </summary>
        public void UpdateHeaderBitBtnClick(object Sender)
        {
            string GuidCommon;
            string Guid;
            TStepMd StepModelUnderPost;
            TStepMd StepModelCommon;
            int I;
            int n;
            int StepsLast;
            int MainLast;
            bool Make;
            string Cstr;
            string aVersNr;
            int Dex;
            int Fex;
            if (TMEPMessages.AskMsg(
                    4972,
                    "Alle markerede punkter vil blive opdateret. Vil du fortsætte?",
                    TAskMsgBtn.ambBtnYesNo
                ) == TAskMsgResult.amrYes)
            {
                TLog.Msg(
                    TLog.fb.bop,
                    "{E52C62C4-1946-4F5E-B501-B1BDB41D659E}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "TUpdateAuditForm.UpdateHeaderBitBtnClick START"
                );
                Screen.Cursor = Controls.crHourGlass;
                StepsLast = StepsListBox.Count - 1;
                // First pass: each file row is compared with every template row by Guid, case
                // counting. Only pairs where both rows are ticked get the template's Header, Text
                // and PostTypeRefs.
                for (I = 0; I <= StepsLast; I++)
                {
                    StepModelUnderPost = (FList[I] as TRow).StepModel;
                    Guid = StepModelUnderPost.Guid;
                    MainLast = MainListBox.Count - 1;
                    for (n = 0; n <= MainLast; n++)
                    {
                        StepModelCommon = (FListCommon[n] as TRowCommon).StepModelCommon;
                        GuidCommon = StepModelCommon.Guid;
                        if (SysUtils.AnsiCompareStr(Guid, GuidCommon) == 0)
                        {
                            if (StepModelCommon.Update == TUpdateStages.asOn)
                            {
                                if (StepModelUnderPost.Update == TUpdateStages.asOn)
                                {
                                    StepModelUnderPost.Header = StepModelCommon.Header;
                                    StepModelUnderPost.Text = StepModelCommon.Text;
                                    StepModelUnderPost.PostTypeRefs = StepModelCommon.PostTypeRefs;
                                    // Active is copied only when the template step is pending and
                                    // the file step is not; otherwise the file step keeps its own
                                    // Active. This test must run before ReviewType is overwritten
                                    // just below, or the file step's old type would be lost.
                                    if (StepModelCommon.ReviewType == TReviewType.rtPending)
                                    {
                                        if (StepModelUnderPost.ReviewType != TReviewType.rtPending)
                                        {
                                            StepModelUnderPost.Active = StepModelCommon.Active;
                                        }
                                    }

                                    StepModelUnderPost.ReviewType = StepModelCommon.ReviewType;
                                    // An empty VersNr becomes the audit version number followed by
                                    // ".0", but only when the local language is NOR; otherwise it
                                    // stays empty.
                                    if (SysUtils.AnsiCompareStr(StepModelUnderPost.VersNr, "") == 0)
                                    {
                                        Cstr = "0";
                                        if (SysUtils.AnsiSameText(
                                                AuditApp.ActiveStorageUnit.LocalLanguage,
                                                "NOR"
                                            ))
                                        {
                                            StepModelUnderPost.VersNr = MvAuditStep_NO_Unit.Units.MvAuditStep_NO_Unit.GetAuditVersionNr() + "." + Cstr;
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise the number after the first dot, at most two
                                        // digits, is raised by one and becomes the whole VersNr.
                                        // "3.4": Dex is 2, length min(4, 1) = 1, "4" gives 5, so
                                        // VersNr becomes "5"; "3.12" gives "13". With no dot Dex
                                        // is 0, so "5" becomes "6". StrToInt raises on a part that
                                        // isn't a number.
                                        Dex = StepModelUnderPost.VersNr.IndexOf('.') + 1;
                                        aVersNr = StepModelUnderPost.VersNr.Substring(Dex, Math.Min(Dex + 2, StepModelUnderPost.VersNr.Length - Dex));
                                        Fex = SysUtils.StrToInt(aVersNr) + 1;
                                        Cstr = SysUtils.IntToStr(Fex);
                                        StepModelUnderPost.VersNr = Cstr;
                                    }
                                }
                            }
                        }
                    }
                }

                // Second pass: each ticked template row whose Guid matches no row in FList gets a
                // new step under its own post. Presence is judged only against the rows listed in
                // FList, not against the post's stored step list.
                MainLast = MainListBox.Count - 1;
                for (n = 0; n <= MainLast; n++)
                {
                    Make = false;
                    StepModelCommon = (FListCommon[n] as TRowCommon).StepModelCommon;
                    GuidCommon = StepModelCommon.Guid;
                    StepsLast = StepsListBox.Count - 1;
                    for (I = 0; I <= StepsLast; I++)
                    {
                        StepModelUnderPost = (FList[I] as TRow).StepModel;
                        Guid = StepModelUnderPost.Guid;
                        if (SysUtils.AnsiCompareStr(GuidCommon, Guid) == 0)
                        {
                            Make = true;
                        }
                    }

                    if (!Make)
                    {
                        if (StepModelCommon.Update == TUpdateStages.asOn)
                        {
                            MakeNewAuditStepOfCurrentGuidCommon(StepModelCommon, n, "");
                        }
                    }
                }

                // In all-posts mode both lists are cleared once and refilled post by post with
                // fromFormShow, whatever filter was shown; for a single post the current filter is
                // simply rerun.
                if (ProgrammeComboBox.ItemIndex == 0)
                {
                    MainListBox.Clear();
                    StepsListBox.Clear();
                    FList.Clear();
                    FListCommon.Clear();
                    int PostLast = FPostList.Count - 1;
                    for (I = 0; I <= PostLast; I++)
                    {
                        Post = FPostList[I];
                        CurrPost = Post;
                        UpdateLists(FAuditStorageUnit, TSelection.fromFormShow);
                    }
                }
                else
                {
                    SelectionMainComboBoxChange(this);
                }

                Screen.Cursor = Controls.crDefault;
                // Clears every tick in the rebuilt lists; the closing message appears only when
                // the select-all box was checked, which it then unchecks.
                ResetCheckBoxes();
                if (SelectCheckBox.Checked)
                {
                    Dialogs.MessageDlg(
                        "Opdateringen er færdig",
                        TMsgDlgType.mtInformation,
                        (TMsgDlgButtons)(1 << (int)TMsgDlgButton.mbOK),
                        0
                    );
                    SelectCheckBox.Checked = false;
                }

                TLog.Msg(
                    TLog.fb.bop,
                    "{07270CCD-3586-4216-A20E-7D061B09485E}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "TUpdateAuditForm.UpdateHeaderBitBtnClick END"
                );
            }
        }
        /// <summary>
        /// Resets the stored selections so the next show starts from the first rows.
        /// </summary>
        public void FormClose(object Sender, ref Borland.Vcl.TCloseAction Action)
        {
            CurrentIndex = 0;
            CurrentIndexMain = 0;
        }
        /// <summary>
        /// Like StepsListBoxClick but from the template side: UpdateLists with fromMain reads
        /// FListCommon at CurrentIndexMain and selects the file row with the same Guid.
        /// </summary>
        public void MainListBoxClick(object Sender)
        {
            if (MainListBox.ItemIndex >= 0)
            {
                MainListBox.ShowHint = true;
                StepsListBox.ShowHint = true;
                UpdateSelectedStepsViewData();
                Screen.Cursor = Controls.crHourGlass;
                UpdateLists(FAuditStorageUnit, TSelection.fromMain);
                Screen.Cursor = Controls.crDefault;
                MainListBox.ShowHint = true;
                StepsListBox.ShowHint = true;
            }
        }
        /// <summary>
        /// Rebuilds both lists for the filter chosen in SelectionMainComboBox. Items 1 to 4 map to
        /// fromDeleted (template steps the post lacks), fromChanged (same Guid, different content),
        /// fromAdded (file steps absent from the template) and fromAllDiffer (all three). For one
        /// post UpdateLists resets the lists itself; in all-posts mode they are cleared here once
        /// and UpdateLists appends the rows of each post in turn.
        /// </summary>
        public void SelectionMainComboBoxChange(object Sender)
        {
            TLog.Msg(
                TLog.fb.bop,
                "{863530B6-9416-466F-A0DE-660A184EBFF5}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "TUpdateAuditForm.SelectionMainComboBoxChange START"
            );
            // Only FList is cleared up front; the single-post path relies on UpdateLists to reset
            // the rest.
            FList.Clear();
            Screen.Cursor = Controls.crHourGlass;
            TLog.Msg(
                TLog.fb.bop,
                "{B2B98B4E-1618-4D5F-B58B-CECD39ABF5DD}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "SelectionMainComboBox.ItemIndex: " + SysUtils.IntToStr(SelectionMainComboBox.ItemIndex) + "  TUpdateAuditForm.SelectionMainComboBoxChange"
            );
            int I;
            int _switchVar0;
            _switchVar0 = SelectionMainComboBox.ItemIndex;
            switch (_switchVar0)
            {
                case 0:
                {
                    // Item 0: a single post, or no selection at all (-1), shows every step of
                    // CurrPost; the all-posts entry (0) shows every step of every post.
                    if (ProgrammeComboBox.ItemIndex > 0 || ProgrammeComboBox.ItemIndex == -1)
                    {
                        UpdateLists(FAuditStorageUnit, TSelection.fromFormShow);
                    }
                    else
                    {
                        MainListBox.Clear();
                        StepsListBox.Clear();
                        FList.Clear();
                        FListCommon.Clear();
                        int _whileClient4;
                        _whileClient4 = FPostList.Count - 1;
                        int _whileMain4 = 0;
                        for (I = _whileMain4; I <= _whileClient4; I++)
                        {
                            Post = FPostList[I];
                            CurrPost = Post;
                            UpdateLists(FAuditStorageUnit, TSelection.fromFormShow);
                        }
                    }

                    break;
                }

                case 1:
                {
                    // Unlike item 0, an index of -1 takes the all-posts branch in this and the
                    // following cases.
                    if (ProgrammeComboBox.ItemIndex > 0)
                    {
                        UpdateLists(FAuditStorageUnit, TSelection.fromDeleted);
                    }
                    else
                    {
                        MainListBox.Clear();
                        StepsListBox.Clear();
                        FList.Clear();
                        FListCommon.Clear();
                        int _whileClient4;
                        _whileClient4 = FPostList.Count - 1;
                        int _whileMain4 = 0;
                        for (I = _whileMain4; I <= _whileClient4; I++)
                        {
                            Post = FPostList[I];
                            CurrPost = Post;
                            UpdateLists(FAuditStorageUnit, TSelection.fromDeleted);
                        }
                    }

                    break;
                }

                case 2:
                {
                    if (ProgrammeComboBox.ItemIndex > 0)
                    {
                        UpdateLists(FAuditStorageUnit, TSelection.fromChanged);
                    }
                    else
                    {
                        MainListBox.Clear();
                        StepsListBox.Clear();
                        FList.Clear();
                        FListCommon.Clear();
                        int _whileClient4;
                        _whileClient4 = FPostList.Count - 1;
                        int _whileMain4 = 0;
                        for (I = _whileMain4; I <= _whileClient4; I++)
                        {
                            Post = FPostList[I];
                            CurrPost = Post;
                            UpdateLists(FAuditStorageUnit, TSelection.fromChanged);
                        }
                    }

                    break;
                }

                case 3:
                {
                    if (ProgrammeComboBox.ItemIndex > 0)
                    {
                        UpdateLists(FAuditStorageUnit, TSelection.fromAdded);
                    }
                    else
                    {
                        MainListBox.Clear();
                        StepsListBox.Clear();
                        FList.Clear();
                        FListCommon.Clear();
                        int _whileClient4;
                        _whileClient4 = FPostList.Count - 1;
                        int _whileMain4 = 0;
                        for (I = _whileMain4; I <= _whileClient4; I++)
                        {
                            Post = FPostList[I];
                            CurrPost = Post;
                            UpdateLists(FAuditStorageUnit, TSelection.fromAdded);
                        }
                    }

                    break;
                }

                case 4:
                {
                    if (ProgrammeComboBox.ItemIndex > 0)
                    {
                        UpdateLists(FAuditStorageUnit, TSelection.fromAllDiffer);
                    }
                    else
                    {
                        // Restarts SearchTimer, whose handler only switches it off again.
                        SearchTimer.Enabled = false;
                        SearchTimer.Enabled = true;
                        MainListBox.Clear();
                        StepsListBox.Clear();
                        FList.Clear();
                        FListCommon.Clear();
                        int _whileClient4;
                        _whileClient4 = FPostList.Count - 1;
                        int _whileMain4 = 0;
                        for (I = _whileMain4; I <= _whileClient4; I++)
                        {
                            Post = FPostList[I];
                            CurrPost = Post;
                            UpdateLists(FAuditStorageUnit, TSelection.fromAllDiffer);
                        }
                    }

                    break;
                }
            }

            // Every filter change clears all ticks, disables the update button and unchecks
            // select-all.
            Screen.Cursor = Controls.crDefault;
            ResetCheckBoxes();
            UpdateHeaderBitBtn.Enabled = false;
            SelectCheckBox.Checked = false;
            TLog.Msg(
                TLog.fb.bop,
                "{08CD03F7-191B-4580-AD98-1952F3C1BD57}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "TUpdateAuditForm.SelectionMainComboBoxChange END"
            );
        }
        /// <summary>
        /// Frees the two row lists and with them the row objects they own.
        /// </summary>
        public void FormDestroy(object Sender)
        {
            FList?.Free();
            FListCommon?.Free();
        }
        /// <summary>
        /// Sets up margins and lists, fills the template and programme combos, shows all steps and
        /// then moves to the post in Post. The lists must exist before SelectionMainComboBoxChange
        /// runs, and FPostList before UpdateProgrammeList clears and fills it.
        /// </summary>
        public void FormShow(object Sender)
        {
            MultipleDeleteProcess = false;
            // Margins are millimetres turned into pixels at PixelsPerInch / 25.4 per mm. At 96 dpi
            // that is about 3.78 pixels per mm, so 0.5 mm gives 2, 5 gives 19, 8 gives 30, 4 gives
            // 15, 7 gives 26, 10 gives 38, 1 gives 4 and 2 gives 8.
            cRevMalVerticalMargin = (int)Math.Round(Screen.PixelsPerInch / 25.4d * 0.5d);
            cRevMalLeftMargin = (int)Math.Round(Screen.PixelsPerInch / 25.4d * 5);
            cRevMalRightMargin = (int)Math.Round(Screen.PixelsPerInch / 25.4d * 8);
            cAtgNrTabPos = (int)Math.Round(Screen.PixelsPerInch / 25.4d * 4);
            cTextLeftMargin = (int)Math.Round(Screen.PixelsPerInch / 25.4d * 7);
            cTextRightMargin = (int)Math.Round(Screen.PixelsPerInch / 25.4d * 10);
            cBottomAtgMargin = (int)Math.Round(Screen.PixelsPerInch / 25.4d * 1);
            cMarkRightMargin = (int)Math.Round(Screen.PixelsPerInch / 25.4d * 2);
            // The caption names the current template only when the audit file records a name.
            if (SysUtils.AnsiCompareStr(
                    FAuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName),
                    ""
                ) != 0)
            {
                ChoosenATG_Label.Caption = "Nuværende handlinger: " + FAuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName);
            }

            // Preselects the template file the audit file names, or the standard template when it
            // names none; this also sets WKFileName_Using and loads that template.
            FillTemplateSelectionComboBox(FAuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateFileName));
            SelectionMainComboBox.Clear();
            Font.Color = 0;
            FPostList = new Borland.Vcl.TStringList();
            FList = new Borland.Vcl.TObjectList();
            FListCommon = new Borland.Vcl.TObjectList();
            UpdateProgrammeList(FAuditStorageUnit);
            // The five filter items are added in this order, which the switch in
            // SelectionMainComboBoxChange relies on for indexes 0 to 4.
            SelectionMainComboBox.Items.Add(TPostMd.SelectionMainToStr(TPostMd.hp.brd, TSelectionMain.sAll, false));
            SelectionMainComboBox.Items.Add(TPostMd.SelectionMainToStr(TPostMd.hp.brd, TSelectionMain.sNew, false));
            SelectionMainComboBox.Items.Add(TPostMd.SelectionMainToStr(TPostMd.hp.brd, TSelectionMain.sChanged, false));
            SelectionMainComboBox.Items.Add(TPostMd.SelectionMainToStr(TPostMd.hp.brd, TSelectionMain.sRemoved, false));
            SelectionMainComboBox.Items.Add(TPostMd.SelectionMainToStr(TPostMd.hp.brd, TSelectionMain.sNCR, false));
            SelectionMainComboBox.ItemIndex = 0;
            SelectionMainComboBoxChange(this);
            // InitPost moves ProgrammeComboBox to Post, or to all posts when Post is not listed,
            // and runs ProgrammeComboBoxChange, which builds the lists once more.
            InitPost(false, false);
            ResetCheckBoxes();
        }
        /// <summary>
        /// Refreshes the lists for the post picked in ProgrammeComboBox. Item n &gt; 0 maps to
        /// FPostList[n - 1]. For item 0 every post is read with fromAllDiffer and the filter shows
        /// item 4; for a single post all of its steps and all template steps for it are shown with
        /// fromFormShow, and the filter shows item 0.
        /// </summary>
        public void ProgrammeComboBoxChange(object Sender)
        {
            TLog.Msg(
                TLog.fb.bop,
                "{D79C2C5F-C7CA-42EC-BA4A-3A5248C7DFCE}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "TUpdateAuditForm.ProgrammeComboBoxChange START"
            );
            // Setting ItemIndex in code does not raise the combo's change event, so the filter is
            // only relabelled here.
            SelectionMainComboBox.ItemIndex = 0;
            NewMainForm.ViewLocked = false;
            if (ProgrammeComboBox.ItemIndex != 0)
            {
                Post = FPostList[ProgrammeComboBox.ItemIndex - 1];
                CurrPost = Post;
                NewMainForm.ViewLocked = false;
                ProgrammeComboBox.Enabled = true;
                SelectionMainComboBox.Enabled = true;
            }

            Screen.Cursor = Controls.crHourGlass;
            if (ProgrammeComboBox.ItemIndex == 0)
            {
                // All-posts mode: the lists are cleared once, because UpdateLists does not reset
                // them while item 0 is chosen.
                MainListBox.Clear();
                StepsListBox.Clear();
                FList.Clear();
                FListCommon.Clear();
                int I;
                int _whileClient4;
                TTimer Timer = new TTimer(null);
                Timer.Enabled = true;
                _whileClient4 = FPostList.Count - 1;
                int _whileMain4 = 0;
                for (I = _whileMain4; I <= _whileClient4; I++)
                {
                    Post = FPostList[I];
                    CurrPost = Post;
                    SelectionMainComboBox.ItemIndex = 4;
                    UpdateLists(FAuditStorageUnit, TSelection.fromAllDiffer);
                }

                Timer.Free();
                Screen.Cursor = Controls.crHourGlass;
            }
            else
            {
                // For one post UpdateLists resets the lists itself before refilling them.
                UpdateLists(FAuditStorageUnit, TSelection.fromFormShow);
            }

            TLog.Msg(
                TLog.fb.bop,
                "{282115D7-0F22-4D9F-BDF7-FDB6BEDC6C4A}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "CurrPost: " + CurrPost + "  TUpdateAuditForm.ProgrammeComboBoxChange"
            );
            Screen.Cursor = Controls.crDefault;
            // Every rebuild starts without ticks, with the update button disabled and select-all
            // unchecked.
            ResetCheckBoxes();
            UpdateHeaderBitBtn.Enabled = false;
            SelectCheckBox.Checked = false;
            TLog.Msg(
                TLog.fb.bop,
                "{971BD3EF-7D3E-477F-9C98-C402AED7C040}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "TUpdateAuditForm.ProgrammeComboBoxChange END"
            );
        }
        /// <summary>
        /// For the selected file step, takes the template's version number when it is higher (see
        /// below), then moves the selection to the nearest earlier row that holds a step.
        /// </summary>
        public void VersionNrButtonClick(object Sender)
        {
            int CurrentItemIndex;
            TStepMd StepModel;
            int FoundIndex;
            string StepModelCommonVersNr;
            CurrentItemIndex = StepsListBox.ItemIndex;
            if (CurrentItemIndex >= 0)
            {
                StepModel = (FList[StepsListBox.ItemIndex] as TRow).StepModel;
                StepModelCommonVersNr = FindStepModelCommonVersNr(StepModel.Guid);
                // A client-only step has no template number (null) and keeps its own. Each number
                // is read after its dot, as the update reads it ("3.4" as 4), and an empty one as 0.
                if ((StepModelCommonVersNr != null) && (SysUtils.StrToIntDef(StepModel.VersNr.Substring(StepModel.VersNr.IndexOf('.') + 1), 0) < SysUtils.StrToIntDef(StepModelCommonVersNr.Substring(StepModelCommonVersNr.IndexOf('.') + 1), 0)))
                {
                    StepModel.VersNr = StepModelCommonVersNr;
                }

                // FindNextStep starts at the current index itself, so from row 0 FindPrevStep
                // gives -1, FindNextStep gives 0 and the selection stays where it was.
                FoundIndex = FindPrevStep(CurrentItemIndex);
                if (FoundIndex == -1)
                {
                    FoundIndex = FindNextStep(CurrentItemIndex);
                }

                if (FoundIndex != -1)
                {
                    StepsListBox.ItemIndex = FoundIndex;
                }
            }
        }
        /// <summary>
        /// Clears duplicate steps from the audit file. The listed post ids are first removed from
        /// the post list. Then, within each post, the later copies of a step whose Guid occurs
        /// more than once are deleted; its first copy stays.
        /// </summary>
        public void RemoveDblButtonClick(object Sender)
        {
            TLog.Msg(
                TLog.fb.bop,
                "{0C5FB989-5E4C-4B58-828B-D97FD3533040}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "TUpdateAuditForm.RemoveDblButtonClick START"
            );
            // Refreshes the view for the current programme selection before the stored lists are
            // edited.
            ProgrammeComboBoxChange(null);
            int I;
            int J;
            int FoundIndex = 0;
            MvModelUnit.TMd AuditProgrammePostListModel;
            MvModelUnit.TMd AuditStepListModelUnderPost;
            TStringList GuidList;
            TStringList DoubleGuidList;
            MvModelUnit.TMd AuditStepListCurrentPostModelTemplate;
            int Ix;
            TPostMd MdPostMd;
            string[] RemovedPosts = new string[]
            {
                "20", "22A", "22B", "22C", "23A", "23B", "24A", "24B", "25A", "25B",
                "27A", "27B", "28", "30A", "30B", "40A", "40B", "50", "60A", "70",
                "80", "81", "82A", "82B", "90"
            };
            AuditProgrammePostListModel = TAuditStepHandler.FindAuditPostList(FAuditStorageUnit, 1);
            if (AuditProgrammePostListModel != null)
            {
                // Only posts at position 44 and above are compared with RemovedPosts; earlier ones
                // stay even when their id is listed. The loop runs from the end so a deletion does
                // not shift the posts still to be checked.
                for (Ix = AuditProgrammePostListModel.ModelCount() - 1; Ix >= 44; Ix--)
                {
                    MdPostMd = (TPostMd)AuditProgrammePostListModel.GetModel(Ix);
                    if (Array.IndexOf(RemovedPosts, MdPostMd.Id) != -1)
                    {
                        AuditProgrammePostListModel.DeleteModel(Ix, true);
                    }
                }
            }

            // The post list is read again, now without the removed posts, and each post's step
            // list is searched in turn.
            AuditStepListModelUnderPost = TAuditStepHandler.FindAuditPostList(FAuditStorageUnit, 1);
            GuidList = new Borland.Vcl.TStringList();
            GuidList.Sorted = true;
            DoubleGuidList = new Borland.Vcl.TStringList();
            DoubleGuidList.Sorted = true;
            string aPost;
            string GuidCurrentPost;
            if (AuditStepListModelUnderPost != null)
            {
                for (I = AuditStepListModelUnderPost.ModelCount() - 1; I >= 0; I--)
                {
                    aPost = AuditStepListModelUnderPost.GetModel(I).Id;
                    AuditStepListCurrentPostModelTemplate = TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, aPost, 1);
                    // A post without a step list has no steps to repeat.
                    if (AuditStepListCurrentPostModelTemplate == null)
                    {
                        continue;
                    }

                    // First scan: GuidList collects each Guid once and a Guid met again goes into
                    // DoubleGuidList once. Both lists are sorted, so Find is a binary search.
                    for (J = AuditStepListCurrentPostModelTemplate.ModelCount() - 1; J >= 0; J--)
                    {
                        GuidCurrentPost = ((TStepMd)AuditStepListCurrentPostModelTemplate.GetModel(J)).Guid;
                        if (GuidList.Find(GuidCurrentPost, out FoundIndex))
                        {
                            if (!DoubleGuidList.Find(GuidCurrentPost, out FoundIndex))
                            {
                                DoubleGuidList.Add(GuidCurrentPost);
                            }
                        }
                        else
                        {
                            GuidList.Add(GuidCurrentPost);
                        }
                    }

                    int LowestIndex = 1;
                    // Second scan, from the end down to index 1: a step whose Guid was seen twice
                    // is deleted while its first copy stands at a lower index, so that one copy
                    // stays. Going backwards keeps the indexes still to be visited valid.
                    for (J = AuditStepListCurrentPostModelTemplate.ModelCount() - 1; J >= LowestIndex; J--)
                    {
                        GuidCurrentPost = ((TStepMd)AuditStepListCurrentPostModelTemplate.GetModel(J)).Guid;
                        if (DoubleGuidList.Find(GuidCurrentPost, out FoundIndex) && (AuditStepListCurrentPostModelTemplate.FindModel(GuidCurrentPost) != AuditStepListCurrentPostModelTemplate.GetModel(J)))
                        {
                            AuditStepListCurrentPostModelTemplate.DeleteModel(J, true);
                        }
                    }

                    // Both lists are cleared per post, so here a Guid counts as double only when
                    // it repeats within one post.
                    if (DoubleGuidList != null)
                    {
                        DoubleGuidList.Clear();
                    }

                    if (GuidList != null)
                    {
                        GuidList.Clear();
                    }
                }
            }
            // The scratch lists are freed after the last post.
            DoubleGuidList.Free();
            GuidList.Free();
            TLog.Msg(TLog.fb.bop, "{CA1B136E-3EB1-4F05-8532-6FD53BB6DC03}", TLogLevel.llNormal, TLogType.ltInfo, "TUpdateAuditForm.RemoveDblButtonClick END");
        }
        /// <summary>
        /// One-shot timer: the first tick switches it off.
        /// </summary>
        public void SearchTimerTimer(object Sender)
        {
            SearchTimer.Enabled = false;
        }
        /// <summary>
        /// Only applies the colour style; ShowDlg calls it before the form is shown.
        /// </summary>
        internal void Init(bool InCreate)
        {
            InitVisual();
        }
        /// <summary>
        /// Form and top panel colours come from TColorStyle.
        /// </summary>
        internal void InitVisual()
        {
            Color = TColorStyle.GetMainPanelColor(TColorStyle.hk.bqy);
            Top_Panel.Color = TColorStyle.GetTopPanelColor(TColorStyle.hk.bqy);
        }
        /// <summary>
        /// Setter behind the Post property; it stores the id without refreshing anything.
        /// </summary>
        internal void SetPost(System.String Value)
        {
            FPost = Value;
        }
        /// <summary>
        /// Rebuilds ProgrammeComboBox and FPostList from the audit file's audit-programme-list:
        /// item 0 is "Alle poster", then one item per post whose visual post is not empty, so
        /// FPostList[i] belongs to combo item i + 1.
        /// </summary>
        internal void UpdateProgrammeList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            ProgrammeComboBox.Clear();
            FPostList.Clear();
            ProgrammeComboBox.Items.Add("Alle poster");
            int I;
            string Post;
            MvModelUnit.TMd AuditProgrammePostListModel;
            AuditProgrammePostListModel = TMvUtil.GetModel(FAuditStorageUnit, "/root/years[1]/", "audit-template/audit-programme-list");
            if (AuditProgrammePostListModel != null)
            {
                int _whileClient10;
                _whileClient10 = AuditProgrammePostListModel.ModelCount() - 1;
                int _whileMain10 = 0;
                for (I = _whileMain10; I <= _whileClient10; I++)
                {
                    Post = AuditProgrammePostListModel.GetModel(I).Id;
                    // CurrentIndex and CurrentIndexMain get CurrPost's position in the model list,
                    // which also counts posts the combo leaves out.
                    if (SysUtils.AnsiCompareStr(Post, CurrPost) == 0)
                    {
                        CurrentIndex = I;
                        CurrentIndexMain = I;
                    }

                    if (SysUtils.AnsiCompareStr(TAccountConnections.GetVisualPost(FAuditStorageUnit, Post), "") != 0)
                    {
                        FPostList.Add(Post);
                        ProgrammeComboBox.Items.Add(TAccountConnections.GetVisualPostAndName(FAuditStorageUnit, Post));
                    }
                }
            }
        }
        /// <summary>
        /// Adds rows for CurrPost to FList and FListCommon according to From, or syncs the
        /// selection for fromClient and fromMain. With a single post chosen the lists are reset
        /// first; with all posts (item 0) nothing is cleared here, so callers clear once and call
        /// this for each post to append.
        /// </summary>
        internal void UpdateLists(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TSelection From)
        {
            TAuditStepListByTemplateUpdate A = new TAuditStepListByTemplateUpdate();
            string bPost = null;
            TStepMd AuditStepModel;
            TStepMd AuditStepModelCommon;
            MvModelUnit.TMd AuditStepListModelUnderPost;
            int I;
            int J;
            int TemplateLast;
            int PostLast;
            MvModelUnit.TMd ptr_Model;
            TRowCommon RowCommon;
            TRow Row;
            TStream Str;
            TModelManager ManagerUsedTemplate;
            if ((ProgrammeComboBox.ItemIndex != 0) & (From != TSelection.fromClient) & (From != TSelection.fromMain))
            {
                ResetLists();
            }

            // fromFormShow lists every step of the post and, when the post has at least one step
            // and the loaded template has the post, every template step for it. These two lists
            // are filled independently, not paired by Guid.
            if (From == TSelection.fromFormShow)
            {
                AuditStepModel = null;
                AuditStepListModelUnderPost = TAuditStepHandler.FindAuditStepListModelUnderPost(AppStorageUnit, CurrPost, 1);
                if (AuditStepListModelUnderPost != null)
                {
                    AuditStepModel = FillFList(AuditStepListModelUnderPost);
                }

                if (AuditStepModel != null)
                {
                    FindLoadedTemplateStepList(this, ref A);
                    if (A.AuditStepListCurrentPostModel_LoadedTemplate != null)
                    {
                        AuditStepModelCommon = FillFListCommon(A.AuditStepListCurrentPostModel_LoadedTemplate);
                    }
                }
            }

            // fromClient: the template row whose Guid matches the selected file row becomes
            // selected.
            if (From == TSelection.fromClient)
            {
                Row = FList[CurrentIndex] as TRow;
                AuditStepListModelUnderPost = TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, Row.FPost, 1);
                AuditStepModel = (FList[StepsListBox.ItemIndex] as TRow).StepModel;
                UpdateMainFromClient(AuditStepModel.Guid);
            }
            else if (From == TSelection.fromMain)
            {
                RowCommon = FListCommon[CurrentIndexMain] as TRowCommon;
                // For an own template the template file, the master file when FileNameComplete is
                // empty, is read into a model manager before the selection sync.
                if ((TemplateSelectionComboBox.Items.get_Objects(TemplateSelectionComboBox.ItemIndex) as TTemplate).OwnTemplate)
                {
                    if (SysUtils.AnsiSameText(FileNameComplete, ""))
                    {
                        FileNameComplete = TemplatesUnit.TTemplateHandler.GetMasterFileName(TemplatesUnit.TTemplate.tpAuditStepTemplate);
                    }

                    Str = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(FileNameComplete);
                    if (Str != null)
                    {
                        ManagerUsedTemplate = new TModelManager(null);
                        try
                        {
                            ManagerUsedTemplate.LoadFromStream("", Str);
                            ptr_Model = ManagerUsedTemplate.LoadModel("", Str, out bPost);
                        }
                        finally
                        {
                            ManagerUsedTemplate.Free();
                        }
                    }

                    FindLoadedTemplateStepList(this, ref A);
                }

                // fromMain: the file row whose Guid matches the selected template row becomes
                // selected.
                AuditStepModelCommon = (FListCommon[MainListBox.ItemIndex] as TRowCommon).StepModelCommon;
                UpdateClientFromMain(AuditStepModelCommon.Guid);
            }

            // fromChanged and fromAllDiffer: for each template step whose Guid also exists under
            // the post, each post step with that Guid that differs in Text, Header, ReviewType or
            // PostTypeRefs adds a red file row and its template row together, so changed pairs sit
            // at the same index in both lists. VersNr and Active are not compared.
            if ((From == TSelection.fromChanged) | (From == TSelection.fromAllDiffer))
            {
                AuditStepListModelUnderPost = TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, CurrPost, 1);
                FindLoadedTemplateStepList(this, ref A);
                if (A.AuditStepListCurrentPostModel_LoadedTemplate != null)
                {
                    TemplateLast = A.AuditStepListCurrentPostModel_LoadedTemplate.ModelCount() - 1;
                    for (I = 0; I <= TemplateLast; I++)
                    {
                        AuditStepModelCommon = (TStepMd)A.AuditStepListCurrentPostModel_LoadedTemplate.GetModel(I);
                        if (TestIfGuidPair(AuditStepModelCommon.Guid, AuditStepListModelUnderPost))
                        {
                            PostLast = AuditStepListModelUnderPost.ModelCount() - 1;
                            for (J = 0; J <= PostLast; J++)
                            {
                                AuditStepModel = (TStepMd)AuditStepListModelUnderPost.GetModel(J);
                                if (SysUtils.AnsiCompareStr(AuditStepModelCommon.Guid, AuditStepModel.Guid) == 0)
                                {
                                    if ((SysUtils.AnsiCompareStr(AuditStepModelCommon.Text, AuditStepModel.Text) != 0) | 
                                        (SysUtils.AnsiCompareStr(AuditStepModelCommon.Header, AuditStepModel.Header) != 0) | 
                                        (AuditStepModelCommon.ReviewType != AuditStepModel.ReviewType) | 
                                        (SysUtils.AnsiCompareStr(AuditStepModelCommon.PostTypeRefs, AuditStepModel.PostTypeRefs) != 0))
                                    {
                                        FList.Add(new TRow("", AuditStepModel, Graphics.clRed, CurrPost, FAppStorageUnit));
                                        StepsListBox.Items.Add("");
                                        FListCommon.Add(new TRowCommon("", AuditStepModelCommon, CurrPost, FAppStorageUnit, TRowCommon.CreateCommonTag.Default));
                                        MainListBox.Items.Add("");
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // These rows have no partner in the other list, so under fromAllDiffer the two lists
            // stop lining up by index; the selection sync and the update button therefore match
            // rows by Guid.
            if ((From == TSelection.fromAdded) | (From == TSelection.fromDeleted) | (From == TSelection.fromAllDiffer))
            {
                AuditStepListModelUnderPost = TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, CurrPost, 1);
                FindLoadedTemplateStepList(this, ref A);
                if ((From == TSelection.fromDeleted) | (From == TSelection.fromAllDiffer))
                {
                    if (A.AuditStepListCurrentPostModel_LoadedTemplate != null)
                    {
                        TemplateLast = A.AuditStepListCurrentPostModel_LoadedTemplate.ModelCount() - 1;
                        for (I = 0; I <= TemplateLast; I++)
                        {
                            AuditStepModelCommon = (TStepMd)A.AuditStepListCurrentPostModel_LoadedTemplate.GetModel(I);
                            // TestIfGuidPair gives false for a null step list, so when the post
                            // has no step list every template step for it is listed.
                            if (!TestIfGuidPair(AuditStepModelCommon.Guid, AuditStepListModelUnderPost))
                            {
                                FListCommon.Add(new TRowCommon("", AuditStepModelCommon, CurrPost, FAppStorageUnit, TRowCommon.CreateCommonTag.Default));
                                MainListBox.Items.Add("");
                            }
                        }
                    }
                }

                // Post steps absent from the template become blue file rows; when the template has
                // no list for the post, all its steps do.
                if ((From == TSelection.fromAdded) | (From == TSelection.fromAllDiffer))
                {
                    if (AuditStepListModelUnderPost != null)
                    {
                        PostLast = AuditStepListModelUnderPost.ModelCount() - 1;
                        for (I = 0; I <= PostLast; I++)
                        {
                            AuditStepModel = (TStepMd)AuditStepListModelUnderPost.GetModel(I);
                            if (A.AuditStepListCurrentPostModel_LoadedTemplate != null)
                            {
                                if (!TestIfGuidPair(AuditStepModel.Guid, A.AuditStepListCurrentPostModel_LoadedTemplate))
                                {
                                    FList.Add(new TRow("", AuditStepModel, Graphics.clBlue, CurrPost, FAppStorageUnit));
                                    StepsListBox.Items.Add("");
                                }
                            }
                            else
                            {
                                FList.Add(new TRow("", AuditStepModel, Graphics.clBlue, CurrPost, FAppStorageUnit));
                                StepsListBox.Items.Add("");
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Empties both row lists and both listboxes together, keeping them the same length.
        /// </summary>
        internal void ResetLists()
        {
            FList.Clear();
            FListCommon.Clear();
            MainListBox.Clear();
            StepsListBox.Clear();
        }
        /// <summary>
        /// Appends a plain row (colour 0) for each step of Model in order and returns the last
        /// step, or null for an empty list; UpdateLists uses that null to skip the template side.
        /// Both branches add the same row.
        /// </summary>
        internal MvAuditStepModelsUnit.TStepMd FillFList(MvModelUnit.TMd Model)
        {
            MvAuditStepModelsUnit.TStepMd Result = null;
            int I;
            int _whileClient10;
            _whileClient10 = Model.ModelCount() - 1;
            int _whileMain10 = 0;
            for (I = _whileMain10; I <= _whileClient10; I++)
            {
                Result = (TStepMd)Model.GetModel(I);
                if (ProgrammeComboBox.ItemIndex != 0)
                {
                    FList.Add(new TRow("", Result, 0, CurrPost, FAppStorageUnit));
                    StepsListBox.Items.Add("");
                }
                else if (FList != null)
                {
                    FList.Add(new TRow("", Result, 0, CurrPost, FAppStorageUnit));
                    StepsListBox.Items.Add("");
                }
            }

            MvAuditStepModelsUnit.TStepMd rtn = Result;
            Result = null;
            return rtn;
        }
        /// <summary>
        /// Template counterpart of FillFList: appends a row for each template step in order and
        /// returns the last step, or null when ModelCommon is empty.
        /// </summary>
        internal MvAuditStepModelsUnit.TStepMd FillFListCommon(MvModelUnit.TMd ModelCommon)
        {
            MvAuditStepModelsUnit.TStepMd Result = null;
            int I;
            int _whileClient10;
            _whileClient10 = ModelCommon.ModelCount() - 1;
            int _whileMain10 = 0;
            for (I = _whileMain10; I <= _whileClient10; I++)
            {
                Result = (TStepMd)ModelCommon.GetModel(I);
                if (ProgrammeComboBox.ItemIndex != 0)
                {
                    FListCommon.Add(new TRowCommon("", Result, CurrPost, FAppStorageUnit, TRowCommon.CreateCommonTag.Default));
                    MainListBox.Items.Add("");
                }
                else if (FListCommon != null)
                {
                    FListCommon.Add(new TRowCommon("", Result, CurrPost, FAppStorageUnit, TRowCommon.CreateCommonTag.Default));
                    MainListBox.Items.Add("");
                }
            }

            MvAuditStepModelsUnit.TStepMd rtn = Result;
            Result = null;
            return rtn;
        }
        /// <summary>
        /// Copies both listbox selections into CurrentIndex and CurrentIndexMain; the list without
        /// a selection gives -1.
        /// </summary>
        internal void UpdateSelectedStepsViewData()
        {
            int CurrentListIndex;
            int CurrentMainListIndex;
            CurrentListIndex = StepsListBox.ItemIndex;
            CurrentMainListIndex = MainListBox.ItemIndex;
            if (CurrentIndex != CurrentListIndex)
            {
                CurrentIndex = CurrentListIndex;
            }

            if (CurrentIndexMain != CurrentMainListIndex)
            {
                CurrentIndexMain = CurrentMainListIndex;
            }
        }
        /// <summary>
        /// When the selected template is not an own one, selects the first template row whose Guid
        /// equals ClientGuid and stores its index in CurrentIndexMain. Every row checked before the
        /// match clears the selection, so with no match nothing stays selected and CurrentIndexMain
        /// keeps its old value.
        /// </summary>
        internal void UpdateMainFromClient(System.String ClientGuid)
        {
            int I;
            int _whileClient;
            TStepMd AuditStepModelCommon;
            string GuidCommon;
            string Guid;
            Guid = ClientGuid;
            if (!(TemplateSelectionComboBox.Items.get_Objects(TemplateSelectionComboBox.ItemIndex) as TTemplate).OwnTemplate)
            {
                _whileClient = MainListBox.Count - 1;
                int _whileMain = 0;
                for (I = _whileMain; I <= _whileClient; I++)
                {
                    AuditStepModelCommon = (FListCommon[I] as TRowCommon).StepModelCommon;
                    GuidCommon = AuditStepModelCommon.Guid;
                    if (SysUtils.AnsiCompareStr(Guid, GuidCommon) == 0)
                    {
                        CurrentIndexMain = I;
                        MainListBox.ItemIndex = CurrentIndexMain;
                        break;
                    }

                    MainListBox.ItemIndex = -1;
                }
            }
        }
        /// <summary>
        /// Selects the first file row whose Guid equals MainGuid, whatever the template; rows
        /// checked before the match clear the selection, so with no match nothing stays selected
        /// and CurrentIndex keeps its old value.
        /// </summary>
        internal void UpdateClientFromMain(System.String MainGuid)
        {
            int I, _whileClient;
            TStepMd StepModelUnderPost;
            string Guid;
            string GuidCommon;
            GuidCommon = MainGuid;
            _whileClient = StepsListBox.Count - 1;
            int _whileMain = 0;
            for (I = _whileMain; I <= _whileClient; I++)
            {
                StepModelUnderPost = (FList[I] as TRow).StepModel;
                Guid = StepModelUnderPost.Guid;
                if (SysUtils.AnsiCompareStr(Guid, GuidCommon) == 0)
                {
                    CurrentIndex = I;
                    StepsListBox.ItemIndex = CurrentIndex;
                    break;
                }

                StepsListBox.ItemIndex = -1;
            }
        }
        /// <summary>
        /// Measures (Calc true) or paints (Calc false) file row RowIndex and returns its height in
        /// pixels, capped at 255. A row without a step model is a bold size-10 header; a step row
        /// shows a bold header, the post type text and post id at the right, the tick icon and the
        /// word-wrapped step text below.
        /// </summary>
        internal int PrintOrCalcHeight(Borland.Vcl.TWinControl Control, bool Calc, int RowIndex, Borland.Vcl.TRect R, Borland.Vcl.TOwnerDrawState State)
        {
            int Result;
            TCanvas Canv;
            TRow CurrentRow;
            TColor Highr;
            bool TooHigh;
            Result = 0;
            // Returns 0 while a delete is running, without touching FList.
            if (MultipleDeleteProcess)
            {
                return Result;
            }

            // A rect taller than 254 pixels belongs to a row whose measured height hit the 255
            // cap; such a row is drawn 20 pixels shorter and ends with "...".
            TooHigh = (R.Bottom - R.Top) > 254;
            CurrentRow = FList[RowIndex] as TRow;
            Canv = (Control as TListBox).Canvas;
            if (!Calc)
            {
                Canv.FillRect(R);
            }

            Canv.Font.Name = "Arial";
            Label3.Font.Color = 0;
            Label2.Font.Color = 0;
            SelectionMainComboBox.Font.Color = 0;
            ProgrammeComboBox.Font.Color = 0;
            TemplateSelectionComboBox.Font.Color = 0;
            UpdateHeaderBitBtn.Font.Color = 0;
            // Selected rows keep the canvas colours; others use the row's TestColor, which
            // UpdateLists sets to red for changed pairs, blue for steps absent from the template
            // and 0 otherwise.
            if (((int)State & OwnerDrawSelected) != 0)
            {
                MainListBox.ShowHint = true;
                StepsListBox.ShowHint = true;
            }
            else
            {
                Canv.Font.Color = (int)CurrentRow.TestColor;
            }

            if (CurrentRow.StepModel == null)
            {
                Canv.Font.Style = Canv.Font.Style | (TFontStyles)(1 << (int)TFontStyle.fsBold);
                Canv.Font.Size = 10;
                Result = Canv.TextHeight(CurrentRow.Header);
                // A header row is its text height plus the vertical margin above and below.
                Result = Result + 2 * cRevMalVerticalMargin;
                if (!Calc)
                {
                    // Unselected header rows get a button-face background; the previous brush
                    // colour is restored afterwards.
                    if (((int)State & OwnerDrawSelected) == 0)
                    {
                        Highr = Canv.Brush.Color;
                        Canv.Brush.Color = Graphics.clBtnFace;
                        Canv.FillRect(R);
                        Canv.TextOut(R.Left + cRevMalLeftMargin, R.Top + cRevMalVerticalMargin, CurrentRow.Header);
                        Canv.Brush.Color = Highr;
                    }
                    else
                    {
                        Canv.TextOut(R.Left + cRevMalLeftMargin, R.Top + cRevMalVerticalMargin, CurrentRow.Header);
                    }
                }

                Canv.Font.Style = Canv.Font.Style & ~(TFontStyles)(1 << (int)TFontStyle.fsBold);
                Canv.Font.Size = 8;
            }
            else
            {
                Canv.Font.Size = 8;
                Canv.Font.Style = Canv.Font.Style | (TFontStyles)(1 << (int)TFontStyle.fsBold);
                Result = Canv.TextHeight(CurrentRow.StepModel.Header);
                ushort L;
                if (!Calc)
                {
                    Canv.TextOut(R.Left + cTextLeftMargin, R.Top, CurrentRow.StepModel.Header);
                    System.String Naem;
                    Naem = TAuditStepHandler.GetPostTypeListText(FAuditStorageUnit, CurrentRow.Post, CurrentRow.StepModel);
                    // The post type text is right aligned by its own width; the post id follows it
                    // after a space.
                    Canv.TextOut(R.Right - cTextLeftMargin - Canv.TextWidth(Naem), R.Top, Naem + " " + CurrentRow.Post);
                    TBitmap Mop;
                    Mop = new Borland.Vcl.TBitmap();
                    try
                    {
                        ImageList.GetBitmap(GetUpdateImageIndex(CurrentRow.StepModel), Mop);
                        Mop.Transparent = false;
                        Mop.TransparentColor = Graphics.clWhite;
                        Mop.TransparentMode = TTransparentMode.tmFixed;
                        Canv.Draw(R.Left + 1, R.Top + 1, Mop);
                    }
                    finally
                    {
                        Mop.Free();
                    }

                    // When painting, the text box starts below the header line and is indented by
                    // the text margins.
                    R = Types.Rect(R.Left + cTextLeftMargin, R.Top + Result, R.Right - cTextRightMargin, R.Bottom);
                }
                else
                {
                    // When measuring, the box spans the client width less the width of a vertical
                    // scroll bar and the text margins, with zero height; only its width matters
                    // for the wrap.
                    R = Types.Rect(cTextLeftMargin, 0, ((Borland.Vcl.TControl)Control).ClientWidth - Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CXVSCROLL) - cTextRightMargin, 0);
                }

                Canv.Font.Style = Canv.Font.Style & ~(TFontStyles)(1 << (int)TFontStyle.fsBold);
                // The measuring and painting flags differ only by 0x400, which is added when
                // measuring.
                L = 0;
                if (Calc)
                {
                    L = 0x400;
                }

                L = (ushort)(L + 0xA10);
                if (!Calc && TooHigh)
                {
                    R.Bottom = R.Bottom - 20;
                    Canv.TextOut(R.Left, R.Bottom, "...");
                }

                // DrawText returns the height of the text, which is added to the header height,
                // followed by the bottom margin. With a 13-pixel header, three text lines of 13
                // pixels and a 4-pixel margin the row is 13 + 39 + 4 = 56.
                Result = Result + Borland.Vcl.Units.Windows.DrawText((Control as TListBox).Canvas.Handle, CurrentRow.StepModel.Text, -1, ref R, L);
                Result = Result + cBottomAtgMargin;
                // A row never reports more than 255 pixels; taller text is cut when painted.
                if (Result > 0xFF)
                {
                    Result = 0xFF;
                }
            }

            return Result;
        }
        /// <summary>
        /// Same layout for template rows from FListCommon, with three differences: it does not
        /// check MultipleDeleteProcess, it keeps the canvas font colour instead of a row colour,
        /// and while FConversionRequired is set the post type text is replaced by "[konv...]".
        /// </summary>
        internal int PrintOrCalcHeightCommon(Borland.Vcl.TWinControl Control, bool Calc, int RowIndex, Borland.Vcl.TRect R, Borland.Vcl.TOwnerDrawState State)
        {
            int Result;
            TCanvas Canv;
            TRowCommon CurrentRow;
            TColor Highr;
            bool TooHigh;
            TooHigh = (R.Bottom - R.Top) > 254;
            CurrentRow = FListCommon[RowIndex] as TRowCommon;
            Canv = (Control as TListBox).Canvas;
            if (!Calc)
            {
                Canv.FillRect(R);
            }

            Canv.Font.Name = "Arial";
            if (CurrentRow.StepModelCommon == null)
            {
                Canv.Font.Style = Canv.Font.Style | (TFontStyles)(1 << (int)TFontStyle.fsBold);
                Canv.Font.Size = 10;
                Result = Canv.TextHeight(CurrentRow.HeaderCommon);
                Result = Result + 2 * cRevMalVerticalMargin;
                if (!Calc)
                {
                    if (((int)State & OwnerDrawSelected) == 0)
                    {
                        Highr = Canv.Brush.Color;
                        Canv.Brush.Color = Graphics.clBtnFace;
                        Canv.FillRect(R);
                        Canv.TextOut(R.Left + cRevMalLeftMargin, R.Top + cRevMalVerticalMargin, CurrentRow.HeaderCommon);
                        Canv.Brush.Color = Highr;
                    }
                    else
                    {
                        Canv.TextOut(R.Left + cRevMalLeftMargin, R.Top + cRevMalVerticalMargin, CurrentRow.HeaderCommon);
                    }
                }

                Canv.Font.Style = Canv.Font.Style & ~(TFontStyles)(1 << (int)TFontStyle.fsBold);
                Canv.Font.Size = 8;
            }
            else
            {
                Canv.Font.Size = 8;
                Canv.Font.Style = Canv.Font.Style | (TFontStyles)(1 << (int)TFontStyle.fsBold);
                Result = Canv.TextHeight(CurrentRow.StepModelCommon.Header);
                ushort L;
                if (!Calc)
                {
                    Canv.TextOut(R.Left + cTextLeftMargin, R.Top, CurrentRow.StepModelCommon.Header);
                    System.String Naem;
                    // The post type text is looked up in the audit file for the row's post, which
                    // needs the assertion refs to match the file's post type list.
                    if (!FConversionRequired)
                    {
                        Naem = TAuditStepHandler.GetPostTypeListText(FAuditStorageUnit, CurrentRow.Post, CurrentRow.StepModelCommon);
                    }
                    else
                    {
                        Naem = "[konv...]";
                    }

                    Canv.TextOut(R.Right - cTextLeftMargin - Canv.TextWidth(Naem), R.Top, Naem + " " + CurrentRow.Post);
                    TBitmap Mop;
                    Mop = new Borland.Vcl.TBitmap();
                    try
                    {
                        ImageList.GetBitmap(GetUpdateImageIndexCommon(CurrentRow.StepModelCommon), Mop);
                        Mop.Transparent = false;
                        Mop.TransparentColor = Graphics.clWhite;
                        Mop.TransparentMode = TTransparentMode.tmFixed;
                        Canv.Draw(R.Left + 1, R.Top + 1, Mop);
                    }
                    finally
                    {
                        Mop.Free();
                    }

                    R = Types.Rect(R.Left + cTextLeftMargin, R.Top + Result, R.Right - cTextRightMargin, R.Bottom);
                }
                else
                {
                    R = Types.Rect(cTextLeftMargin, 0, ((Borland.Vcl.TControl)Control).ClientWidth - Borland.Vcl.Units.Windows.GetSystemMetrics(Borland.Vcl.Units.Windows.SM_CXVSCROLL) - cTextRightMargin, 0);
                }

                Canv.Font.Style = Canv.Font.Style & ~(TFontStyles)(1 << (int)TFontStyle.fsBold);
                L = 0;
                if (Calc)
                {
                    L = 0x400;
                }

                L = (ushort)(L + 0xA10);
                if (!Calc && TooHigh)
                {
                    R.Bottom = R.Bottom - 20;
                    Canv.TextOut(R.Left, R.Bottom, "...");
                }

                Result = Result + Borland.Vcl.Units.Windows.DrawText((Control as TListBox).Canvas.Handle, CurrentRow.StepModelCommon.Text, -1, ref R, L);
                Result = Result + cBottomAtgMargin;
                if (Result > 0xFF)
                {
                    Result = 0xFF;
                }
            }

            return Result;
        }
        /// <summary>
        /// Flips the Update stage of the selected file step, asOf or asNone to asOn and asOn to
        /// asOf, and copies the new stage to every template row with the same Guid. Unless called
        /// from the select-all path, both lists get SelectAll and focus, ending on StepsListBox.
        /// The update button follows whether any row in either list is ticked.
        /// </summary>
        internal void ToggleActiveOnSelectedStep(bool JumpToNext, bool FromSelectCheck)
        {
            if (StepsListBox.ItemIndex >= 0)
            {
                TStepMd AuditStepModel;
                TStepMd AuditStepModelCommon;
                int I;
                AuditStepModel = (FList[StepsListBox.ItemIndex] as TRow).StepModel;
                if (AuditStepModel != null)
                {
                    if ((AuditStepModel.Update == TUpdateStages.asOf) | (AuditStepModel.Update == TUpdateStages.asNone))
                    {
                        AuditStepModel.Update = TUpdateStages.asOn;
                    }
                    else if (AuditStepModel.Update == TUpdateStages.asOn)
                    {
                        AuditStepModel.Update = TUpdateStages.asOf;
                    }
                }

                StepsListBox.Invalidate();
                string GuidTest;
                int mp;
                GuidTest = AuditStepModel.Guid;
                mp = MainListBox.Count - 1;
                int _toVar1 = mp;
                for (I = 0; I <= _toVar1; I++)
                {
                    AuditStepModelCommon = (FListCommon[I] as TRowCommon).StepModelCommon;
                    if (SysUtils.AnsiCompareStr(GuidTest, AuditStepModelCommon.Guid) == 0)
                    {
                        if (AuditStepModel.Update == TUpdateStages.asOf)
                        {
                            AuditStepModelCommon.Update = TUpdateStages.asOf;
                        }
                        else if (AuditStepModel.Update == TUpdateStages.asOn)
                        {
                            AuditStepModelCommon.Update = TUpdateStages.asOn;
                        }
                    }
                }
            }

            if (!FromSelectCheck)
            {
                MainListBox.SelectAll();
                MainListBox.SetFocus();
                StepsListBox.SelectAll();
                StepsListBox.SetFocus();
            }

            UpdateHeaderBitBtn.Enabled = (IsAnyFListCommon_Checked() | IsAnyFList_Checked());
        }
        /// <summary>
        /// Mirror of ToggleActiveOnSelectedStep for the selected template row: flips its stage and
        /// copies it to every file row with the same Guid, then refreshes focus and the update
        /// button the same way.
        /// </summary>
        internal void ToggleActiveOnSelectedStepCommon(bool JumpToNext, bool FromSelectCheck)
        {
            if (MainListBox.ItemIndex >= 0)
            {
                TStepMd AuditStepModelCommon;
                TStepMd AuditStepModel;
                int I;
                AuditStepModelCommon = (FListCommon[MainListBox.ItemIndex] as TRowCommon).StepModelCommon;
                if (AuditStepModelCommon != null)
                {
                    if ((AuditStepModelCommon.Update == TUpdateStages.asOf) | (AuditStepModelCommon.Update == TUpdateStages.asNone))
                    {
                        AuditStepModelCommon.Update = TUpdateStages.asOn;
                    }
                    else if (AuditStepModelCommon.Update == TUpdateStages.asOn)
                    {
                        AuditStepModelCommon.Update = TUpdateStages.asOf;
                    }
                }

                MainListBox.Invalidate();
                string GuidTest;
                int Size;
                GuidTest = AuditStepModelCommon.Guid;
                Size = StepsListBox.Count - 1;
                for (I = 0; I <= Size; I++)
                {
                    AuditStepModel = (FList[I] as TRow).StepModel;
                    if (SysUtils.AnsiCompareStr(GuidTest, AuditStepModel.Guid) == 0)
                    {
                        if (AuditStepModelCommon.Update == TUpdateStages.asOf)
                        {
                            AuditStepModel.Update = TUpdateStages.asOf;
                        }
                        else if (AuditStepModelCommon.Update == TUpdateStages.asOn)
                        {
                            AuditStepModel.Update = TUpdateStages.asOn;
                        }
                    }
                }
            }

            if (!FromSelectCheck)
            {
                MainListBox.SelectAll();
                MainListBox.SetFocus();
                StepsListBox.SelectAll();
                StepsListBox.SetFocus();
            }

            UpdateHeaderBitBtn.Enabled = (IsAnyFListCommon_Checked() | IsAnyFList_Checked());
        }
        /// <summary>
        /// Sets ProgrammeComboBox from Post, or to all posts when SetToAll is true, and then
        /// rebuilds through ProgrammeComboBoxChange. With FromAPost the post is first taken from
        /// FModel.
        /// </summary>
        internal void InitPost(bool FromAPost, [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool SetToAll)
        {
            if (FromAPost)
            {
                FPost = (FModel as MvAuditStepUnit.TMvAuditStepModel).Post;
            }

            if ((ProgrammeComboBox.Items.Count > -1) & SetToAll)
            {
                ProgrammeComboBox.ItemIndex = 0;
            }
            else
            {
                // IndexOf gives -1 for a post not in FPostList, so the combo falls back to item 0,
                // all posts. A post at FPostList[2] selects item 3.
                ProgrammeComboBox.ItemIndex = FPostList.IndexOf(Post) + 1;
            }

            if (ProgrammeComboBox.ItemIndex < 0 && ProgrammeComboBox.Items.Count > 0)
            {
                ProgrammeComboBox.ItemIndex = 0;
                Post = FPostList[0];
            }

            ProgrammeComboBoxChange(null);
        }
        /// <summary>
        /// True when any step in TestModel has exactly the Guid GuidOne, with case counting. This
        /// is a linear scan. A post without a step list (TestModel null) has no step to pair.
        /// </summary>
        internal bool TestIfGuidPair(System.String GuidOne, MvModelUnit.TMd TestModel)
        {
            bool Result = false;
            int I;
            int _whileClient20;
            TStepMd AuditClaimListModel;
            string CommonGuid;
            _whileClient20 = TestModel == null ? -1 : TestModel.ModelCount() - 1;
            int _whileMain20 = 0;
            for (I = _whileMain20; I <= _whileClient20; I++)
            {
                AuditClaimListModel = (TStepMd)TestModel.GetModel(I);
                CommonGuid = AuditClaimListModel.Guid;
                if (SysUtils.AnsiCompareStr(GuidOne, CommonGuid) == 0)
                {
                    Result = true;
                    break;
                }
            }

            return Result;
        }
        /// <summary>
        /// A null step is skipped; the flag is cleared on both paths, so it never stays set after
        /// the call returns normally.
        /// </summary>
        internal void DeleteAuditStep(TStepMd StepModel)
        {
            if (StepModel != null)
            {
                MultipleDeleteProcess = true;
                TMvUtil.DeleteModel(FAuditStorageUnit, StepModel.GetAddress());
            }

            MultipleDeleteProcess = false;
        }
        /// <summary>
        /// Searches backwards from I - 1 for the nearest row that holds a step; -1 when none does.
        /// </summary>
        internal int FindPrevStep(int I)
        {
            int Result;
            TStepMd AuditStepModel;
            Result = -1;
            int _whileDown30;
            _whileDown30 = I - 1;
            while (_whileDown30 >= 0)
            {
                AuditStepModel = (FList[_whileDown30] as TRow).StepModel;
                if (AuditStepModel != null)
                {
                    Result = _whileDown30;
                    break;
                }

                _whileDown30 -= 1;
            }

            return Result;
        }
        internal int FindNextStep(int I)
        {
            int Result;
            int _whileClient30;
            TStepMd AuditStepModel;
            Result = -1;
            _whileClient30 = FList.Count - 1;
            int _whileMain30 = I;
            for (I = _whileMain30; I <= _whileClient30; I++)
            {
                AuditStepModel = (FList[I] as TRow).StepModel;
                if (AuditStepModel != null)
                {
                    Result = I;
                    break;
                }
            }

            return Result;
        }
        /// <summary>
        /// Creates, under the post of template row J, a new step copying Guid, GuidRef, Header,
        /// Text, Active, PostTypeRefs and ReviewType from StepModelCommon, with the other arguments
        /// empty or false. It gets one When carrying the WhenRef of the template step's first When,
        /// so the template step needs at least one When. Nothing is created when the post has no
        /// step list.
        /// </summary>
        internal void MakeNewAuditStepOfCurrentGuidCommon(TStepMd StepModelCommon, int J, System.String aPost)
        {
            MvModelUnit.TMd PostListModel;
            TStepMd AuditStepModel;
            TRowCommon Row;
            Row = FListCommon[J] as TRowCommon;
            string Post;
            Post = Row.Post;
            PostListModel = TAuditStepHandler.FindAuditStepListModelUnderPost(FAuditStorageUnit, Post, 1);
            if (PostListModel != null)
            {
                AuditStepModel = new TStepMd(
                    StepModelCommon.Guid,
                    StepModelCommon.GuidRef,
                    StepModelCommon.Header,
                    StepModelCommon.Text,
                    StepModelCommon.Active,
                    StepModelCommon.PostTypeRefs,
                    "",
                    TStepMd.ReviewTypeToStr(TStepMd.fv.bpj, StepModelCommon.ReviewType),
                    false,
                    false,
                    false
                );
                AuditStepModel.AddWhen(new TWhen(AuditStepModel, StepModelCommon[0].WhenRef, "", "", "", default(ReTypes.TWhenStatusSet), "", false));
                TMvUtil.AddModel(FAuditStorageUnit, PostListModel, AuditStepModel);
            }
        }
        /// <summary>
        /// Sets every row in both lists to asNone, repaints both and disables the update button.
        /// </summary>
        internal void ResetCheckBoxes()
        {
            int I;
            int Size;
            TStepMd StepModelCommon;
            Size = MainListBox.Count - 1;
            int _toVar2 = Size;
            for (I = 0; I <= _toVar2; I++)
            {
                StepModelCommon = (FListCommon[I] as TRowCommon).StepModelCommon;
                StepModelCommon.Update = TUpdateStages.asNone;
            }

            MainListBox.Invalidate();
            TStepMd StepModel;
            int rp;
            rp = StepsListBox.Count - 1;
            int _toVar1 = rp;
            for (I = 0; I <= _toVar1; I++)
            {
                StepModel = (FList[I] as TRow).StepModel;
                StepModel.Update = TUpdateStages.asNone;
            }

            StepsListBox.Invalidate();
            UpdateHeaderBitBtn.Enabled = false;
        }
        /// <summary>
        /// Sets every row in both lists to asOn and repaints; the caller sets the update button.
        /// </summary>
        internal void FillCheckBoxes()
        {
            int I;
            int Size;
            TStepMd StepModelCommon;
            Size = MainListBox.Count - 1;
            int _toVar2 = Size;
            for (I = 0; I <= _toVar2; I++)
            {
                StepModelCommon = (FListCommon[I] as TRowCommon).StepModelCommon;
                StepModelCommon.Update = TUpdateStages.asOn;
            }

            MainListBox.Invalidate();
            TStepMd StepModel;
            int _toVar1;
            _toVar1 = StepsListBox.Count - 1;
            for (I = 0; I <= _toVar1; I++)
            {
                StepModel = (FList[I] as TRow).StepModel;
                StepModel.Update = TUpdateStages.asOn;
            }

            StepsListBox.Invalidate();
        }
        /// <summary>
        /// Version number of the first template row with the given Guid, or null when no template
        /// row has it; VersionNrButtonClick treats null as a step only the file has.
        /// </summary>
        internal System.String FindStepModelCommonVersNr(System.String TestGuid)
        {
            System.String Result = null;
            int I;
            int _whileClient10;
            TStepMd AuditStepModelCommon;
            _whileClient10 = MainListBox.Count - 1;
            int _whileMain10 = 0;
            for (I = _whileMain10; I <= _whileClient10; I++)
            {
                AuditStepModelCommon = (FListCommon[I] as TRowCommon).StepModelCommon;
                if (SysUtils.AnsiCompareStr(TestGuid, AuditStepModelCommon.Guid) == 0)
                {
                    Result = AuditStepModelCommon.VersNr;
                    break;
                }
            }

            return Result;
        }
        /// <summary>
        /// Picks the template file to load and stores its path in WKFileName_Using, then loads it.
        /// Candidates are the template files in the program folder with readable metadata, followed
        /// by the templates TTemplateHandler lists for the audit file's law.
        /// </summary>
        internal static bool ResolveUsedTemplateFileName(TUpdateAuditForm.oa Self, System.String TemplateFileName, BaseAppStorageUnit.TBaseAppStorageUnit AuditStorageUnit)
        {
            bool Result;
            TObjectList List;
            int I;
            TTemplate NewTemplate;
            TemplatesUnit.TTemplateFile EditTemplate;
            Result = false;
            TSearchRec SearchRec = default(TSearchRec);
            bool Found;
            string TargetPath;
            string RestoredTemplateFileName;
            List = new Borland.Vcl.TObjectList();
            // A path resolved for an earlier file must not stand in for the standard template below.
            WKFileName_Using = "";
            try
            {
                TargetPath = SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(Forms.Application.ExeName));
                // Only files named StdAuditTemplate*.dat in the program folder are read.
                Found = SysUtils.FindFirst(TargetPath + "StdAuditTemplate" + "*.dat", SysUtils.faArchive, ref SearchRec) == 0;
                TemplatesUnit.TTemplateMetaDataRec MetaData = default(TemplatesUnit.TTemplateMetaDataRec);
                try
                {
                    while (Found)
                    {
                        RestoredTemplateFileName = SysUtils.IncludeTrailingPathDelimiter(TargetPath) + SearchRec.Name;
                        if (TemplatesUnit.TTemplateHandler.GetMetaDataFromFile(RestoredTemplateFileName, ref MetaData))
                        {
                            NewTemplate = new TTemplate(MetaData.Name, RestoredTemplateFileName, false);
                            List.Add(NewTemplate);
                        }

                        Found = SysUtils.FindNext(ref SearchRec) == 0;
                    }
                }
                finally
                {
                    SysUtils.FindClose(ref SearchRec);
                }

                // Handler templates are added after the program-folder files, so a name found in
                // both resolves to the program-folder copy.
                TObjectList TemplateList;
                TemplateList = TemplatesUnit.TTemplateHandler.GetTemplateList(TemplatesUnit.TTemplate.tpAuditStepTemplate, TemplatesUnit.TTemplateHandler.GetLawOfTemplate(AuditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate));
                int _whileClient30;
                _whileClient30 = TemplateList.Count - 1;
                int _whileMain30 = 0;
                for (I = _whileMain30; I <= _whileClient30; I++)
                {
                    EditTemplate = TemplateList[I] as TemplatesUnit.TTemplateFile;
                    RestoredTemplateFileName = EditTemplate.FileName;
                    NewTemplate = new TTemplate(EditTemplate.TemplateMetaDataRec.Name, RestoredTemplateFileName, false);
                    List.Add(NewTemplate);
                }

                int _whileClient31;
                int _whileClient32;
                // A given file name is matched by name alone, ignoring folders, and the first
                // candidate with that name wins; with no name the standard template is matched by
                // full path.
                if (SysUtils.AnsiCompareStr(TemplateFileName, "") != 0)
                {
                    _whileClient31 = List.Count - 1;
                    int _whileMain31 = 0;
                    for (I = _whileMain31; I <= _whileClient31; I++)
                    {
                        if (SysUtils.AnsiCompareStr(
                                SysUtils.ExtractFileName((List[I] as TTemplate).TemplateFile),
                                SysUtils.ExtractFileName(TemplateFileName)
                            ) == 0)
                        {
                            WKFileName_Using = (List[I] as TTemplate).TemplateFile;
                            break;
                        }
                    }
                }
                else
                {
                    _whileClient32 = List.Count - 1;
                    int _whileMain32 = 0;
                    for (I = _whileMain32; I <= _whileClient32; I++)
                    {
                        if (SysUtils.AnsiCompareStr(
                                (List[I] as TTemplate).TemplateFile,
                                TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(AuditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate)
                            ) == 0)
                        {
                            WKFileName_Using = TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(AuditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate);
                            break;
                        }
                    }
                }

                // With no match the standard template path is used anyway and the fallback is
                // logged.
                if (SysUtils.AnsiCompareStr(WKFileName_Using, "") == 0)
                {
                    WKFileName_Using = TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(AuditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate);
                    TLog.Msg(
                        TLog.fb.bop,
                        "{14B66850-85C6-4220-A5BA-5D09C4DD9966}",
                        TLogLevel.llNormal,
                        TLogType.ltInfo,
                        "Template file was not found!  WKFileName_Using: " + WKFileName_Using + " TUpdateAuditForm.FillTemplateSelectionComboBox"
                    );
                }

                TLog.Msg(
                    TLog.fb.bop,
                    "{A5F99CE5-27D7-48FD-8A41-2E2D0D9010F7}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "WKFileName_Using: " + WKFileName_Using + " TUpdateAuditForm.FillTemplateSelectionComboBox"
                );
                // Loads from the resolved path; the outcome is only logged.
                if (LoadTemplateDataModel(Self, AuditStorageUnit))
                {
                    TLog.Msg(
                        TLog.fb.bop,
                        "{10AF26CE-D0BA-4F29-9400-5FF4A8A82093}",
                        TLogLevel.llNormal,
                        TLogType.ltInfo,
                        "LoadTemplateDataModel = TRUE TUpdateAuditForm.FillTemplateSelectionComboBox"
                    );
                }
            }
            finally
            {
                // Each template object is freed before the list itself.
                int _whileClient33;
                _whileClient33 = List.Count - 1;
                int _whileMain33 = 0;
                for (I = _whileMain33; I <= _whileClient33; I++)
                {
                    Borland.Delphi.TObjectHelper.Free(List[I]);
                }

                List.Clear();
                List.Free();
            }

            return Result;
        }
        /// <summary>
        /// Parses ModelVersionStr and TemplateVersionStr into the static three-part arrays. A
        /// string that SplitString can't parse leaves that array at 1.0.0 and is logged, without
        /// affecting the other array.
        /// </summary>
        internal static void SetActionBankVersions(TUpdateAuditForm.oa Self, System.String ModelVersionStr, System.String TemplateVersionStr)
        {
            try
            {
                TAuditStepHandler.SplitString(TAuditStepHandler.ho.brc, ref ModelVersionArr, ModelVersionStr);
                TLog.Msg(
                    TLog.fb.bop,
                    "{736FE124-412E-4BEF-AB55-048F865738B5}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "TUpdateAuditForm.LoadTemplateDataModel - DataModel ActionBank version = " + SysUtils.IntToStr(ModelVersionArr[0]) + "." + SysUtils.IntToStr(ModelVersionArr[1]) + "." + SysUtils.IntToStr(ModelVersionArr[2])
                );
            }
            catch (System.Exception)
            {
                TLog.Msg(
                    TLog.fb.bop,
                    "{E58EFD07-65A2-4342-A739-634C0D2ED036}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "TUpdateAuditForm.LoadTemplateDataModel - Could not resolve DataModel ActionBank version, defaulting to 1.0.0"
                );
                ModelVersionArr[0] = 1;
                ModelVersionArr[1] = 0;
                ModelVersionArr[2] = 0;
            }

            try
            {
                TAuditStepHandler.SplitString(TAuditStepHandler.ho.brc, ref TemplateVersionArr, TemplateVersionStr);
                TLog.Msg(
                    TLog.fb.bop,
                    "{D345D59E-F015-47BD-9607-393756AEFB54}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "TUpdateAuditForm.LoadTemplateDataModel - Template ActionBank version = " + SysUtils.IntToStr(TemplateVersionArr[0]) + "." + SysUtils.IntToStr(TemplateVersionArr[1]) + "." + SysUtils.IntToStr(TemplateVersionArr[2])
                );
            }
            catch (System.Exception)
            {
                TLog.Msg(
                    TLog.fb.bop,
                    "{66FF80B4-82AC-491B-A5D1-469A40ED171F}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "TUpdateAuditForm.LoadTemplateDataModel - Could not resolve Template ActionBank version, defaulting to 1.0.0"
                );
                TemplateVersionArr[0] = 1;
                TemplateVersionArr[1] = 0;
                TemplateVersionArr[2] = 0;
            }
        }
        /// <summary>
        /// Fills TemplateSelectionComboBox from the same two sources and in the same order as
        /// ResolveUsedTemplateFileName, each item carrying a TTemplate, then selects the matching
        /// one, sets WKFileName_Using and loads that template. WKFileName_Using is not cleared
        /// first, so when no item matches no item is selected and the earlier path stays unless it
        /// is empty.
        /// </summary>
        internal bool FillTemplateSelectionComboBox(System.String TemplateFileName)
        {
            bool Result = false;
            TemplateSelectionComboBox.Clear();
            TemplatesUnit.TTemplateFile TemplateFile;
            TTemplate NewTemplate;
            int I;
            int _whileClient20;
            string ApplicationPath;
            TSearchRec SearchRec = default(TSearchRec);
            bool Found;
            string FileNameComplete;
            ApplicationPath = SysUtils.IncludeTrailingBackslash(SysUtils.ExtractFilePath(Forms.Application.ExeName));
            Found = SysUtils.FindFirst(ApplicationPath + "StdAuditTemplate" + "*.dat", SysUtils.faArchive, ref SearchRec) == 0;
            TemplatesUnit.TTemplateMetaDataRec MetaData = default(TemplatesUnit.TTemplateMetaDataRec);
            try
            {
                while (Found)
                {
                    FileNameComplete = SysUtils.IncludeTrailingPathDelimiter(ApplicationPath) + SearchRec.Name;
                    if (TemplatesUnit.TTemplateHandler.GetMetaDataFromFile(FileNameComplete, ref MetaData))
                    {
                        NewTemplate = new TTemplate(MetaData.Name, FileNameComplete, false);
                        TemplateSelectionComboBox.AddItem(MetaData.Name, NewTemplate);
                        TLog.Msg(
                            TLog.fb.bop,
                            "{A5F99CE5-27D7-48FD-8A41-2E2D0D9010F7}",
                            TLogLevel.llNormal,
                            TLogType.ltInfo,
                            "No " + SysUtils.IntToStr(TemplateSelectionComboBox.ItemIndex) + " FileName in TemplateSelectionComboBox : " + FileNameComplete + " TUpdateAuditForm.FillTemplateSelectionComboBox"
                        );
                    }

                    Found = SysUtils.FindNext(ref SearchRec) == 0;
                }
            }
            finally
            {
                SysUtils.FindClose(ref SearchRec);
            }

            TObjectList TemplateList;
            TemplateList = TemplatesUnit.TTemplateHandler.GetTemplateList(TemplatesUnit.TTemplate.tpAuditStepTemplate, TemplatesUnit.TTemplateHandler.GetLawOfTemplate(FAuditStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate));
            _whileClient20 = TemplateList.Count - 1;
            int _whileMain20 = 0;
            for (I = _whileMain20; I <= _whileClient20; I++)
            {
                TemplateFile = TemplateList[I] as TemplatesUnit.TTemplateFile;
                FileNameComplete = TemplateFile.FileName;
                NewTemplate = new TTemplate(TemplateFile.TemplateMetaDataRec.Name, FileNameComplete, false);
                TemplateSelectionComboBox.AddItem(TemplateFile.TemplateMetaDataRec.Name, NewTemplate);
                TLog.Msg(
                    TLog.fb.bop,
                    "{A5F99CE5-27D7-48FD-8A41-2E2D0D9010F7}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "No " + SysUtils.IntToStr(TemplateSelectionComboBox.ItemIndex) + " FileName in TemplateSelectionComboBox (OWN Template) : " + FileNameComplete + " TUpdateAuditForm.FillTemplateSelectionComboBox"
                );
            }

            if (SysUtils.AnsiCompareStr(TemplateFileName, "") != 0)
            {
                _whileClient20 = TemplateSelectionComboBox.Items.Count - 1;
                _whileMain20 = 0;
                for (I = _whileMain20; I <= _whileClient20; I++)
                {
                    if (SysUtils.AnsiCompareStr(
                            SysUtils.ExtractFileName((TemplateSelectionComboBox.Items.get_Objects(I) as TTemplate).TemplateFile),
                            SysUtils.ExtractFileName(TemplateFileName)
                        ) == 0)
                    {
                        WKFileName_Using = (TemplateSelectionComboBox.Items.get_Objects(I) as TTemplate).TemplateFile;
                        TemplateSelectionComboBox.ItemIndex = I;
                        break;
                    }
                }
            }
            else
            {
                _whileClient20 = TemplateSelectionComboBox.Items.Count - 1;
                _whileMain20 = 0;
                for (I = _whileMain20; I <= _whileClient20; I++)
                {
                    // Without a file name the standard template of FAppStorageUnit is matched by
                    // full path.
                    if (SysUtils.AnsiCompareStr(
                            (TemplateSelectionComboBox.Items.get_Objects(I) as TTemplate).TemplateFile,
                            TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(FAppStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate)
                        ) == 0)
                    {
                        WKFileName_Using = TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(FAppStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate);
                        TemplateSelectionComboBox.ItemIndex = I;
                        break;
                    }
                }
            }

            // Only an empty path falls back to the standard template.
            if (SysUtils.AnsiCompareStr(WKFileName_Using, "") == 0)
            {
                WKFileName_Using = TemplatesUnit.TTemplateHandler.GetStandardTemplateFile(FAppStorageUnit, TemplatesUnit.TTemplate.tpAuditStepTemplate);
                TLog.Msg(
                    TLog.fb.bop,
                    "{14B66850-85C6-4220-A5BA-5D09C4DD9966}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "Template file was not found!  WKFileName_Using: " + WKFileName_Using + " TUpdateAuditForm.FillTemplateSelectionComboBox"
                );
            }

            TLog.Msg(
                TLog.fb.bop,
                "{A5F99CE5-27D7-48FD-8A41-2E2D0D9010F7}",
                TLogLevel.llNormal,
                TLogType.ltInfo,
                "WKFileName_Using: " + WKFileName_Using + " TUpdateAuditForm.FillTemplateSelectionComboBox"
            );
            if (LoadTemplateDataModel(TUpdateAuditForm.oa.bxj, FAppStorageUnit))
            {
                TLog.Msg(
                    TLog.fb.bop,
                    "{10AF26CE-D0BA-4F29-9400-5FF4A8A82093}",
                    TLogLevel.llNormal,
                    TLogType.ltInfo,
                    "LoadTemplateDataModel = TRUE TUpdateAuditForm.FillTemplateSelectionComboBox"
                );
            }

            return Result;
        }
        /// <summary>
        /// True at the first template row set to asOn; false for an empty list.
        /// </summary>
        internal bool IsAnyFListCommon_Checked()
        {
            int I;
            int _whileClient10;
            bool Result;
            Result = false;
            if (FListCommon.Count > 0)
            {
                _whileClient10 = FListCommon.Count - 1;
                int _whileMain10 = 0;
                for (I = _whileMain10; I <= _whileClient10; I++)
                {
                    if ((FListCommon[I] as TRowCommon).StepModelCommon.Update == TUpdateStages.asOn)
                    {
                        Result = true;
                        break;
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// True at the first file row set to asOn; false for an empty list.
        /// </summary>
        internal bool IsAnyFList_Checked()
        {
            int I;
            int _whileClient10;
            bool Result;
            Result = false;
            if (FList.Count > 0)
            {
                _whileClient10 = FList.Count - 1;
                int _whileMain10 = 0;
                for (I = _whileMain10; I <= _whileClient10; I++)
                {
                    if ((FList[I] as TRow).StepModel.Update == TUpdateStages.asOn)
                    {
                        Result = true;
                        break;
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// Rebuilds the whole view after a template change: refreshes the post list, runs the
        /// all-differences filter, then InitPost with SetToAll moves to all posts, which rebuilds
        /// again through ProgrammeComboBoxChange. All ticks are cleared at the end.
        /// </summary>
        internal void BaseUpdateLists()
        {
            UpdateProgrammeList(FAuditStorageUnit);
            SelectionMainComboBox.ItemIndex = 4;
            SelectionMainComboBoxChange(this);
            SelectionMainComboBox.ItemIndex = 4;
            InitPost(false, true);
            ResetCheckBoxes();
        }
        /// <summary>
        /// Rewrites the assertion refs of the steps under every post in the audit file's post list
        /// through ConvertStepAssertionsOnPost.
        /// </summary>
        internal bool ConvertAuditstepTemplate(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = false;
            TPostMd PostListMd;
            int I;
            int _whileClient20;
            MvModelUnit.TMd PostListListModelUnderPost;
            PostListListModelUnderPost = TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
            if (PostListListModelUnderPost != null)
            {
                _whileClient20 = PostListListModelUnderPost.ModelCount() - 1;
                int _whileMain20 = 0;
                for (I = _whileMain20; I <= _whileClient20; I++)
                {
                    PostListMd = (TPostMd)PostListListModelUnderPost.GetModel(I);
                    if (PostListMd != null)
                    {
                        ConvertStepAssertionsOnPost(AppStorageUnit, PostListMd.Id);
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// Replaces the entries of the "p1" child of the post type list with twelve new ones.
        /// </summary>
        internal bool UpdatePostTypeList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = false;
            MvModelUnit.TMd PostListMd;
            PostListMd = TAuditStepHandler.FindPostTypeList(AppStorageUnit, 1);
            // FindModel with a ref argument replaces PostListMd by its child "p1"; the clearing
            // and additions below act on that child.
            PostListMd?.FindModel("p1", ref PostListMd, false);
            // Deleting index 0 until the count reaches 0 removes every entry.
            for (; ; )
            {
                if (PostListMd.ModelCount() <= 0)
                {
                    break;
                }

                PostListMd.DeleteModel(0, true);
            }

            // The new ids are d1 to d12. d1 to d6 carry [R] and are the claims ResetAccountClaims
            // gives income posts; d7 to d12 carry [B] and go to every other post.
            PostListMd.AddModel(new TShortStrMd("d1", "[R] Forekomst", "Fo"), true);
            PostListMd.AddModel(new TShortStrMd("d2", "[R] Fuldstændighed", "Fu"), true);
            PostListMd.AddModel(new TShortStrMd("d3", "[R] Nøjagtighed", "Nø"), true);
            PostListMd.AddModel(new TShortStrMd("d4", "[R] Periodeafgrænsning", "Pe"), true);
            PostListMd.AddModel(new TShortStrMd("d5", "[R] Klassifikation", "Kl"), true);
            PostListMd.AddModel(new TShortStrMd("d6", "[R] Præsentation", "Pr"), true);
            PostListMd.AddModel(new TShortStrMd("d7", "[B] Tilstedeværelse", "Ti"), true);
            PostListMd.AddModel(new TShortStrMd("d8", "[B] Rettigheder/forpligtelser", "RF"), true);
            PostListMd.AddModel(new TShortStrMd("d9", "[B] Fuldstændighed", "Fu"), true);
            PostListMd.AddModel(new TShortStrMd("d10", "[B] Værdiansættelse/fordeling", "VF"), true);
            PostListMd.AddModel(new TShortStrMd("d11", "[B] Klassifikation", "Kl"), true);
            PostListMd.AddModel(new TShortStrMd("d12", "[B] Præsentation", "Pr"), true);
            return Result;
        }
        /// <summary>
        /// Adds the when entry w3 to the audit file's when list.
        /// </summary>
        internal bool UpdateWhenlist(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = false;
            MvModelUnit.TMd WhenListMd;
            WhenListMd = TAuditStepHandler.FindWhenList(AppStorageUnit, 1);
            WhenListMd.AddModel(new TShortStrMd("w3", "Test af kontroller", ""), true);
            return Result;
        }
        /// <summary>
        /// Runs TRisk_Frame.ConvertRisks over the company description forms and then over the
        /// routine description forms.
        /// </summary>
        internal bool ConvertAllRisks(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = false;
            TRisk_Frame.ConvertRisks(AppStorageUnit, TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit));
            TRisk_Frame.ConvertRisks(AppStorageUnit, TMvRoutineDescriptionModel.GetGroupSortedFormList(AppStorageUnit));
            return Result;
        }
        /// <summary>
        /// Rewrites the AccountClaimRefs of every wcgw of every process in the audit step
        /// template's audit-process-list. Each non-empty ref list becomes its RR form followed by
        /// its BR form.
        /// </summary>
        internal bool ConvertProcesses(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = false;
            MvModelUnit.TMd ATStepTemplateMd;
            MvModelUnit.TMd ProcessListMd;
            TProcessMd ProcessMd;
            int W;
            int I;
            int _whileClient20;
            int _whileClient30;
            string AssertionStr;
            TStringList AssertionList;
            ATStepTemplateMd = TAuditStepHandler.FindAuditStepTemplate(AppStorageUnit);
            if (ATStepTemplateMd != null)
            {
                ProcessListMd = ATStepTemplateMd.FindModel("audit-process-list", false);
                if (ProcessListMd != null)
                {
                    _whileClient20 = ProcessListMd.ModelCount() - 1;
                    int _whileMain20 = 0;
                    for (I = _whileMain20; I <= _whileClient20; I++)
                    {
                        ProcessMd = (TProcessMd)ProcessListMd.GetModel(I);
                        AssertionList = new Borland.Vcl.TStringList();
                        try
                        {
                            _whileClient30 = ProcessMd.WcgwCount - 1;
                            int _whileMain30 = 0;
                            for (W = _whileMain30; W <= _whileClient30; W++)
                            {
                                // Reading back through CommaText gives a list; an empty ref string
                                // leaves that wcgw unchanged.
                                AssertionList.CommaText = ProcessMd.get_Wcgws(W).AccountClaimRefs;
                                if (AssertionList.Count > 0)
                                {
                                    // The two halves are joined with a comma even when one of them
                                    // is empty.
                                    AssertionStr = AssertionUpdater(AppStorageUnit, AssertionList.CommaText, "", TForceRRBR.foasRR);
                                    AssertionStr = AssertionStr + "," + AssertionUpdater(AppStorageUnit, AssertionList.CommaText, "", TForceRRBR.foasBR);
                                    ProcessMd.get_Wcgws(W).AccountClaimRefs = AssertionStr;
                                }
                            }
                        }
                        finally
                        {
                            AssertionList.Free();
                        }
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// Resets the account claims of every post in the audit file's post list through
        /// ResetAccountClaims.
        /// </summary>
        internal bool ConvertAccountClaimListOnPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = false;
            TPostMd PostListMd;
            MvModelUnit.TMd PostListListModelUnderPost;
            int I;
            int _whileClient20;
            PostListListModelUnderPost = TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
            if (PostListListModelUnderPost != null)
            {
                _whileClient20 = PostListListModelUnderPost.ModelCount() - 1;
                int _whileMain20 = 0;
                for (I = _whileMain20; I <= _whileClient20; I++)
                {
                    PostListMd = (TPostMd)PostListListModelUnderPost.GetModel(I);
                    if (PostListMd != null)
                    {
                        ResetAccountClaims(AppStorageUnit, PostListMd);
                    }
                }
            }

            return Result;
        }
        internal void PrepareModelStepListsOnPosts(System.String InitVersion, MvModelUnit.TMd PostListMd, MvModelUnit.TMd TemplateMd)
        {
            TActionProfile[] SourceProfile = null;
            TActionProfile[] TargetProfile = null;
            if (TargetProfile != null)
            {
                TActionProfileManager.LoadFromTemplateOnProfileMatches(TActionProfileManager.oh.bxq, TargetProfile, PostListMd, TemplateMd);
            }

            if (SourceProfile != null)
            {
                TActionProfileManager.LoadFromTemplateOnProfileMatches(TActionProfileManager.oh.bxq, SourceProfile, PostListMd, TemplateMd);
            }
        }
        /// <summary>
        /// Reads the template file at WKFileName_Using, records its file-version in
        /// FTemplateVersion, sets both version arrays, and keeps its audit-programme-list in
        /// AuditProgrammeListModel_LoadedTemplate. Returns true only when that list is found; when
        /// the file can't be read nothing changes.
        /// </summary>
        internal static bool LoadTemplateDataModel(TUpdateAuditForm.oa Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result;
            TStream Str;
            TModelManager MyManagerUsedTemplate;
            MvModelUnit.TMd Model;
            Result = false;
            Str = TemplatesUnit.TTemplateHandler.GetDataStreamFromFile(WKFileName_Using);
            MvModelUnit.TMd MetaDataMd;
            string bPost = null;
            if (Str != null)
            {
                MyManagerUsedTemplate = new TModelManager(null);
                try
                {
                    MyManagerUsedTemplate.LoadFromStream("", Str);
                    Model = MyManagerUsedTemplate.LoadModel("", Str, out bPost);
                    if (Model != null)
                    {
                        if (Model != null)
                        {
                            MetaDataMd = Model.GetModelWithAddress("metadata");
                            if (MetaDataMd != null)
                            {
                                MvModelUnit.TMd Ex;
                                Ex = MetaDataMd.FindModel("file-version", false);
                                FTemplateVersion = ((TStrMd)Ex).Value;
                                // The audit file's stored template version becomes the model
                                // version and the template's file-version the template version.
                                SetActionBankVersions(TUpdateAuditForm.oa.bxj, TAuditStepHandler.FindAuditStepTemplateFileVersionMd(AppStorageUnit).Value, FTemplateVersion);
                            }
                        }

                        // A template without audit-programme-list sets the static model to null,
                        // so later lookups find no template steps.
                        AuditProgrammeListModel_LoadedTemplate = Model.GetModelWithAddress("audit-programme-list");
                        if (AuditProgrammeListModel_LoadedTemplate != null)
                        {
                            Result = true;
                        }
                    }
                }
                finally
                {
                    MyManagerUsedTemplate.Free();
                }
            }

            return Result;
        }
        /// <summary>
        /// Maps old post type refs to the new d1 to d12 scheme for one side: RR for foasRR, BR for
        /// foasBR, and for foasPost the side set by Post's account type, income giving RR.
        /// Duplicates are dropped and the result follows the order of the checks below. For "d4,d7"
        /// an income post gets "d2,d5,d6", any other post "d9,d11,d12"; an empty input gives "".
        /// </summary>
        public static System.String PostTypeRefConvertVer100ToVer101(TUpdateAuditForm.oa Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, System.String PostTypeRefList, [System.Runtime.InteropServices.In] System.String Post, [System.Runtime.InteropServices.DefaultParameterValueAttribute(TForceRRBR.foasPost)] TForceRRBR ForceAsRR)
        {
            System.String Result;
            TStringList TypeRefList;
            TAssertionRefList Refs;
            bool First;
            Result = "";
            TypeRefList = new Borland.Vcl.TStringList();
            TypeRefList.CommaText = PostTypeRefList;
            Refs.ResultList = new Borland.Vcl.TStringList();
            try
            {
                if (ForceAsRR == TForceRRBR.foasRR)
                {
                    First = true;
                }
                else if (ForceAsRR == TForceRRBR.foasBR)
                {
                    First = false;
                }
                else
                {
                    // foasPost: income posts take the RR refs, every other post the BR refs.
                    First = MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.hz.brn, AppStorageUnit, Post) == ReTypes.TPostAccountType.pacIncome;
                }

                if (TypeRefList.Count > 0)
                {
                    // RR side: d1 to d1, d4 to d2, d6 to d3, d9 to d4, d7 to d5 and d6. BR side:
                    // d3 to d7, d2 to d8, d4 to d9, d5 to d10, d7 to d11 and d12. Old d8 and any
                    // other ref produce nothing.
                    if (TypeRefList.IndexOf("d1") != -1)
                    {
                        if (First)
                        {
                            AddAssertionRef(ref Refs, "d1");
                        }
                    }

                    if (TypeRefList.IndexOf("d2") != -1)
                    {
                        if (!First)
                        {
                            AddAssertionRef(ref Refs, "d8");
                        }
                    }

                    if (TypeRefList.IndexOf("d3") != -1)
                    {
                        if (!First)
                        {
                            AddAssertionRef(ref Refs, "d7");
                        }
                    }

                    if (TypeRefList.IndexOf("d4") != -1)
                    {
                        if (First)
                        {
                            AddAssertionRef(ref Refs, "d2");
                        }
                        else
                        {
                            AddAssertionRef(ref Refs, "d9");
                        }
                    }

                    if (TypeRefList.IndexOf("d5") != -1)
                    {
                        if (!First)
                        {
                            AddAssertionRef(ref Refs, "d10");
                        }
                    }

                    if (TypeRefList.IndexOf("d6") != -1)
                    {
                        if (First)
                        {
                            AddAssertionRef(ref Refs, "d3");
                        }
                    }

                    if (TypeRefList.IndexOf("d7") != -1)
                    {
                        if (First)
                        {
                            AddAssertionRef(ref Refs, "d5");
                            AddAssertionRef(ref Refs, "d6");
                        }
                        else
                        {
                            AddAssertionRef(ref Refs, "d11");
                            AddAssertionRef(ref Refs, "d12");
                        }
                    }

                    if (TypeRefList.IndexOf("d9") != -1)
                    {
                        if (First)
                        {
                            AddAssertionRef(ref Refs, "d4");
                        }
                    }

                    // An input with refs that map to nothing on this side gives an empty string.
                    Result = Refs.ResultList.CommaText;
                }
            }
            finally
            {
                TypeRefList.Free();
                Refs.ResultList.Free();
            }

            return Result;
        }
        /// <summary>
        /// Entry point. After the user agrees to the automatic save, it resolves and loads the
        /// template, warns when a conversion would reset assertion assessments, creates the form,
        /// converts the file, saves it and shows the form modally if the save succeeds.
        /// </summary>
        public static bool ShowDlg(TUpdateAuditForm.oa Self, CYVEVIAModelUnit.TMEPModel CyveviaModel, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, System.String cPost)
        {
            TStorageRec TmpRec;
            TmpRec.AppStorageUnit = AppStorageUnit;
            TUpdateAuditForm UpdateAuditForm;
            bool RetVal;
            RetVal = false;
            AuditStorageUnit.TAuditStorageUnit aAuditStorageUnit;
            if (TMEPMessages.AskMsg(
                    4971,
                    "Din revisionsfil gemmes automatisk før du kan opdatere handlingsbanken.\r\n\r\nVil du gemme og fortsætte, vælg OK. Ellers skal du vælge annuller.\r\n\r\nOBS! Når du er begyndt at opdatere handlingsbanken gemmes ændringerne direkte i revisionsfilen og kan ikke fortrydes.\r\nHvis du efterfølgende vil fortryde dine færdige opdateringer til handlingsbanken, skal du lukke revisionsfilen uden at gemme den.",
                    TAskMsgBtn.abOkCancel
                ) == TAskMsgResult.mrOK)
            {
                aAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)TmpRec.AppStorageUnit;
                // Resolves the template named in the audit file, which also loads it once; it is
                // then loaded again.
                ResolveUsedTemplateFileName(TUpdateAuditForm.oa.bxj, aAuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateFileName), aAuditStorageUnit);
                LoadTemplateDataModel(TUpdateAuditForm.oa.bxj, aAuditStorageUnit);
                bool Accept;
                Accept = true;
                // Target and template are the same array, so the result is true exactly when the
                // file's version encodes below the template's: file 1.0.0 with template 1.0.1
                // gives true, equal versions give false.
                FConversionRequired = ConversionRequired(TUpdateAuditForm.oa.bxj, TemplateVersionArr, ModelVersionArr, TemplateVersionArr);
                // The extra question is asked only for files still at 1.0.0; otherwise a needed
                // conversion goes ahead without it.
                if (FConversionRequired && SysUtils.AnsiCompareStr(VersionArrayToString(Self, ModelVersionArr), "1.0.0") == 0)
                {
                    Accept = TMEPMessages.AskMsg(
                            4972,
                            "Din fil har ikke de nyeste Revisionsmål!\r\n\r\nHvis du fortsætter vil filens revisionsmål blive opdateret OG vurdering af anslået risiko (iboende og kontrolrisiko), vurdering pr. revisionmål  nulstilles og skal foretages igen.\r\n\r\nVil du fortsætte?",
                            TAskMsgBtn.ambBtnYesNo
                        ) == TAskMsgResult.amrYes;
                }

                if ((FConversionRequired == false) || Accept)
                {
                    UpdateAuditForm = new TUpdateAuditForm(null);
                    try
                    {
                        UpdateAuditForm.FAppStorageUnit = TmpRec.AppStorageUnit;
                        UpdateAuditForm.FAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)TmpRec.AppStorageUnit;
                        TLog.Msg(
                            TLog.fb.bop,
                            "{9D891355-53FC-4E2E-835D-F033BF70CA09}",
                            TLogLevel.llNormal,
                            TLogType.ltInfo,
                            "TUpdateAuditForm.ShowDlg START"
                        );
                        // ConvertToLatest runs before WriteAll, so the converted data is what gets
                        // saved.
                        UpdateAuditForm.ConvertToLatest(UpdateAuditForm.FAppStorageUnit);
                        bool PaymentAdvice;
                        // PaymentAdvice is false only for a non-bureau file while a bureau is
                        // connected.
                        PaymentAdvice = !(!UpdateAuditForm.FAuditStorageUnit.IsBureauFile && AuditApp.BurauIsConnected);
                        // The form is set up and shown only when the save succeeds.
                        if (AuditApp.WriteAll(true, false, UpdateAuditForm.FAuditStorageUnit, PaymentAdvice))
                        {
                            UpdateAuditForm.Init(true);
                            NewMainForm.AnalyticSendSingleEvent("UpdateAuditstepTemplate", "", "", "");
                            UpdateAuditForm.CurrPost = cPost;
                            UpdateAuditForm.TemplateSelectionComboBox.Enabled = true;
                            UpdateAuditForm.UpdateHeaderBitBtn.Enabled = false;
                            UpdateAuditForm.SelectCheckBox.Checked = false;
                            UpdateAuditForm.FModel = CyveviaModel;
                            // The remove-doubles button is enabled only when HasDoubleGuids finds
                            // a repeated Guid.
                            UpdateAuditForm.RemoveDblButton.Enabled = HasDoubleGuids(ref TmpRec);
                            RetVal = UpdateAuditForm.ShowModal() == Borland.Vcl.Units.Controls.mrOk;
                            UpdateAuditForm.RemoveDblButton.Enabled = HasDoubleGuids(ref TmpRec);
                        }
                    }
                    finally
                    {
                        UpdateAuditForm.Free();
                        TLog.Msg(
                            TLog.fb.bop,
                            "{EE4C2563-6B04-4ACD-B72A-74B616D6AF39}",
                            TLogLevel.llNormal,
                            TLogType.ltInfo,
                            "TUpdateAuditForm.ShowDlg END"
                        );
                        // Set in the finally block, so once the form was created the result is
                        // true whatever WriteAll or ShowModal gave.
                        RetVal = true;
                    }
                }
            }

            return RetVal;
        }
        /// <summary>
        /// Parses a dotted target version into three ints and compares it like the array overload.
        /// </summary>
        public static bool ConversionRequired(TUpdateAuditForm.oa Self, System.String Target, int[] ModelVersion, params int[] TemplateVersion)
        {
            int[] TarVersion = new int[3];
            TAuditStepHandler.SplitString(TAuditStepHandler.ho.brc, ref TarVersion, Target);
            return ConversionRequired(TUpdateAuditForm.oa.bxj, TarVersion, ModelVersion, TemplateVersion);
        }
        /// <summary>
        /// All three versions are compared by their EncodeVersion values. The result is true only
        /// when Model &lt; Target and Target &lt;= Template; target 1.0.1 with model 1.0.0 and
        /// template 1.0.2 gives true, the same with template 1.0.0 gives false.
        /// </summary>
        public static bool ConversionRequired(TUpdateAuditForm.oa Self, int[] TargetVersion, int[] ModelVersion, params int[] TemplateVersion)
        {
            int Model;
            int Template;
            int Tar = TAuditStepHandler.EncodeVersion(TargetVersion);
            Model = TAuditStepHandler.EncodeVersion(ModelVersion);
            Template = TAuditStepHandler.EncodeVersion(TemplateVersion);
            bool Conve = false;
            if ((Tar > Template) || (Model >= Template))
            {
            }
            else
            {
                if (Model < Tar)
                {
                    Conve = true;
                }
            }

            return Conve;
        }
        /// <summary>
        /// Joins the parts with dots: [1, 0, 0] gives "1.0.0" and a one-part array gives just that
        /// number.
        /// </summary>
        public static System.String VersionArrayToString(TUpdateAuditForm.oa Self, params int[] Source)
        {
            System.String Result = "";
            int I;
            int _toVar0;
            _toVar0 = Source.Length - 2;
            for (I = 0; I <= _toVar0; I++)
            {
                Result = Result + SysUtils.IntToStr(Source[I]) + ".";
            }

            Result = Result + SysUtils.IntToStr(Source[Source.Length - 1]);
            return Result;
        }
        /// <summary>
        /// Post id the form starts on; InitPost and the all-posts loops set it, always together
        /// with CurrPost in those loops.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.String Post
        {
            get
            {
                return FPost;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetPost(value);
            }
        }
        /// <summary>
        /// Runs the static constructor of the unit class first, so the unit-level state this form
        /// reads, such as the margin fields, is set up before the form is used.
        /// </summary>
        static TUpdateAuditForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UpdateAuditFormUnit.Units.UpdateAuditFormUnit).TypeHandle);
        }
        public TUpdateAuditForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
        [Borland.Delphi.TIdentifierAttribute("CreateNew")]
        public TUpdateAuditForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
        {
        }
        /// <summary>
        /// Reports whether any Guid occurs more than once across the step lists of all posts.
        /// GuidList is not cleared between posts, so unlike RemoveDblButtonClick a Guid shared by
        /// two different posts counts too. FindAuditPostList must return a list here, because its
        /// count is read directly.
        /// </summary>
        private static bool HasDoubleGuids([System.Runtime.InteropServices.In] ref TStorageRec a)
        {
            bool Result;
            int I;
            int J;
            int FoundIndex = 0;
            MvModelUnit.TMd AuditStepListModelUnderPost;
            MvModelUnit.TMd AuditStepListCurrentPostModelTemplate;
            TStringList GuidList;
            int Ix;
            TStringList DoubleGuidList;
            AuditStorageUnit.TAuditStorageUnit aAuditStorageUnit;
            int _whileClient5;
            aAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)a.AppStorageUnit;
            AuditStepListModelUnderPost = TAuditStepHandler.FindAuditPostList(aAuditStorageUnit, 1);
            GuidList = new Borland.Vcl.TStringList();
            GuidList.Sorted = true;
            DoubleGuidList = new Borland.Vcl.TStringList();
            DoubleGuidList.Sorted = true;
            string aPost;
            string GuidCurrentPost;
            int _whileClient30;
            _whileClient30 = AuditStepListModelUnderPost.ModelCount() - 1;
            int _whileMain30 = 0;
            for (Ix = _whileMain30; Ix <= _whileClient30; Ix++)
            {
                aPost = AuditStepListModelUnderPost.GetModel(Ix).Id;
                AuditStepListCurrentPostModelTemplate = TAuditStepHandler.FindAuditStepListModelUnderPost(aAuditStorageUnit, aPost, 1);
                // A post without a step list has no steps to repeat.
                _whileClient5 = AuditStepListCurrentPostModelTemplate == null ? -1 : AuditStepListCurrentPostModelTemplate.ModelCount() - 1;
                int _whileMain5 = 0;
                for (J = _whileMain5; J <= _whileClient5; J++)
                {
                    GuidCurrentPost = ((TStepMd)AuditStepListCurrentPostModelTemplate.GetModel(J)).Guid;
                    if (GuidList.Find(GuidCurrentPost, out FoundIndex))
                    {
                        if (!DoubleGuidList.Find(GuidCurrentPost, out FoundIndex))
                        {
                            DoubleGuidList.Add(GuidCurrentPost);
                        }
                    }
                    else
                    {
                        GuidList.Add(GuidCurrentPost);
                    }
                }
            }

            Result = DoubleGuidList.Count > 0;
            return Result;
        }
        /// <summary>
        /// Adds aRef to the result list only when it isn't already there.
        /// </summary>
        private static void AddAssertionRef([System.Runtime.InteropServices.In] ref TAssertionRefList a, System.String aRef)
        {
            if (a.ResultList.IndexOf(aRef) == -1)
            {
                a.ResultList.Add(aRef);
            }
        }
        /// <summary>
        /// Replaces a post's account claims with a fresh set: d1 to d6 for income posts, d7 to d12
        /// for others, each unset with inherent and control risk not checked, then sets Date to 0
        /// on every claim. Earlier assessments on the post are lost.
        /// </summary>
        private static bool ResetAccountClaims(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TPostMd PostListMd)
        {
            bool Result = false;
            for (; ; )
            {
                if (PostListMd.AccountClaimList.Count <= 0)
                {
                    break;
                }

                PostListMd.AccountClaimList.Delete(0);
            }

            if (MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.hz.brn, AppStorageUnit, PostListMd.Id) == ReTypes.TPostAccountType.pacIncome)
            {
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d1", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d2", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d3", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d4", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d5", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d6", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
            }
            else
            {
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d7", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d8", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d9", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d10", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d11", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
                PostListMd.AccountClaimList.Add(new TAccountClaim(PostListMd, "d12", false, TInherentRisk.irNotChecked, TControlRisk.crNotChecked, ""));
            }

            int I;
            int _whileClient30;
            _whileClient30 = PostListMd.AccountClaimList.Count - 1;
            int _whileMain30 = 0;
            for (I = _whileMain30; I <= _whileClient30; I++)
            {
                PostListMd.AccountClaimList[I].Date = 0;
            }

            return Result;
        }
        /// <summary>
        /// For a post found in the post list that also has a step list, replaces each step's
        /// PostTypeRefs by the AssertionUpdater result for that post, with the side chosen from the
        /// post; nothing happens otherwise.
        /// </summary>
        private static bool ConvertStepAssertionsOnPost(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.In] System.String Post)
        {
            bool Result;
            TStepMd StepMd;
            int I;
            int _whileClient20;
            MvModelUnit.TMd ListModelUnderPost;
            int _whileMain21;
            Result = false;
            ListModelUnderPost = TAuditStepHandler.FindAuditStepListModelUnderPost(AppStorageUnit, Post, 1);
            TPostMd PostListMd;
            PostListMd = TAuditStepHandler.FindAuditPostModel(AppStorageUnit, Post, 1);
            string AssertionStr;
            if (PostListMd != null)
            {
                if (ListModelUnderPost != null)
                {
                    _whileClient20 = ListModelUnderPost.ModelCount() - 1;
                    _whileMain21 = 0;
                    for (I = _whileMain21; I <= _whileClient20; I++)
                    {
                        StepMd = (ListModelUnderPost.GetModel(I) as TStepMd);
                        AssertionStr = AssertionUpdater(AppStorageUnit, StepMd.PostTypeRefs, Post, TForceRRBR.foasPost);
                        StepMd.PostTypeRefs = "";
                        StepMd.PostTypeRefs = AssertionStr;
                    }
                }
            }

            return Result;
        }
        /// <summary>
        /// Looks up Self.CurrPost in the loaded template and then that post's audit-step-list. When
        /// no template is loaded the fields of a keep whatever they held.
        /// </summary>
        private static void FindLoadedTemplateStepList([System.Runtime.InteropServices.In] TUpdateAuditForm Self, [System.Runtime.InteropServices.In] ref TAuditStepListByTemplateUpdate a)
        {
            if (AuditProgrammeListModel_LoadedTemplate != null)
            {
                a.CurrentPostModel_LoadedTemplate = AuditProgrammeListModel_LoadedTemplate.GetModelWithAddress(Self.CurrPost);
            }

            if (a.CurrentPostModel_LoadedTemplate != null)
            {
                a.AuditStepListCurrentPostModel_LoadedTemplate = a.CurrentPostModel_LoadedTemplate.GetModelWithAddress("audit-step-list");
            }
        }
        /// <summary>
        /// First When of StepModel whose WhenRef equals Ref, case counting; null when none does.
        /// </summary>
        private static TWhen FindWhenByRef(TStepMd StepModel, [System.Runtime.InteropServices.In] System.String Ref)
        {
            TWhen Result;
            int I;
            int Size;
            Result = null;
            Size = StepModel.WhenListCount() - 1;
            int _toVar1 = Size;
            for (I = 0; I <= _toVar1; I++)
            {
                if (SysUtils.AnsiCompareStr(StepModel[I].WhenRef, Ref) == 0)
                {
                    Result = StepModel[I];
                    break;
                }
            }

            return Result;
        }
        /// <summary>
        /// Image index for a file row's tick: 2 when the step is asOn, 1 for asOf and asNone alike.
        /// </summary>
        private static int GetUpdateImageIndex(TStepMd Step)
        {
            int Result;
            if (Step.Update == TUpdateStages.asOn)
            {
                Result = 2;
            }
            else
            {
                Result = 1;
            }

            return Result;
        }
        /// <summary>
        /// Same mapping as GetUpdateImageIndex, used for template rows.
        /// </summary>
        private static int GetUpdateImageIndexCommon(TStepMd Step)
        {
            int Result;
            if (Step.Update == TUpdateStages.asOn)
            {
                Result = 2;
            }
            else
            {
                Result = 1;
            }

            return Result;
        }
    }
}
