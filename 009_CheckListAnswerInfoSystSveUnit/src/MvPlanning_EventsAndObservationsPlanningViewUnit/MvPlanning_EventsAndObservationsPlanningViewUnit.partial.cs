/*
 * Frame for the events-and-observations planning page. It holds a conclusion memo with its report
 * checkboxes, and a significant section that shows either an editable own-text memo or a rich edit
 * filled with previous-year summary texts. InitGui must run first: it stores the storage unit and
 * form model that the other methods read, binds the model view, builds the top panel, fills the
 * rich edit and sets the initial visibility. Clicking the edit checkbox then swaps between the two
 * memos through SetChoiceOfMemo. ChangeScale carries the rich edit's RTF across a rescale.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

using AuditAppUnit.Units;
using AuditMvViewUnit;
using AuditStorageUnit;
using AuditBasicUnit;
using AuditFormMdUnit;
using BaseAppStorageUnit;
using CompDataUnit;
using ColorStyleUnit;
using MvModelViewControlsUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvPlanningUnit;
using MvRichEditFormUnit;
using MvSummaryReviewUnit;
using MvViewUnit;
using ScaleUtilsUnit;
using TopPanelFrameUnit;

namespace MvPlanning_EventsAndObservationsPlanningViewUnit
{
    [TUnitName("MvPlanning_EventsAndObservationsPlanningViewUnit")]
    public class TMvPlanning_EventsAndObservationsPlanningFrame : Borland.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui
    {
        public TScrollBox BottomScrollBox;
        public TPanel BottomPanel;
        public TScrollBox ScrollBox1;
        public TPanel ConclusionPanel;
        public TLabel ConclusionLabel;
        public TShape Shape2;
        public TMvLinkLabel GetPrevYears_Conclusion_MvLinkLabel;
        public TMvMemo ConclusionMvMemo;
        public TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
        public TMvCheckBox AddToLetter_Conclusion_MvCheckBox;
        public TPanel MainTopPanel;
        public MvViewUnit.TView PlanningModelView;
        public TPanel SignificantPanel;
        public TLabel SignificantLabel;
        public TShape Shape1;
        public TMvCheckBox Print_to_PM_Significant_MvCheckBox1;
        public TMvCheckBox AddToLetter_Significant_MvCheckBox2;
        public TMvCheckBox EditCheckBox;
        public TMvMemo OwnTextMvMemo;
        public TRichEdit MvMemo1RichEdit;
        public TMvCheckBox AddToMidified_Conclusion_MvCheckBox;
        public TMvCheckBox AddToModified_Significant_MvCheckBox2;
        /// <summary>
        /// Set to M/D on each rescale and reset to 1 in InitGui.
        /// </summary>
        internal double FScaleRatio;
        /// <summary>
        /// FAppStorageUnit and FFormData are assigned only in InitGui, so any method that reads
        /// them before that sees null.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal MvPlanningUnit.TMvEventsAndObservationsPlanningModel FFormData;
        internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
        internal bool HasValuesFromSummary = false;

        public TMvPlanning_EventsAndObservationsPlanningFrame(System.ComponentModel.Component AOwner)
            : base(AOwner)
        {
        }

        // click change own text or orginal memo edit textbox
        public void EditCheckBoxClick(System.Object Sender)
        {
            // Passing true lets the own-text memo take focus when the box has just been checked.
            SetChoiceOfMemo(true);
        }

        public void GetPrevYears_Conclusion_MvLinkLabelClick(System.Object Sender)
        {
            // Appends the stored previous-year comment to the conclusion memo; an empty stored
            // value leaves the memo unchanged.
            GetLastYearMemoText(ConclusionMvMemo, "comment-last-year");
        }

        public void MvMemo1RichEditDblClick(System.Object Sender)
        {
            // Sender is cast to TRichEdit, so this handler works only when attached to a rich edit
            // control.
            MvRichEditFormUnit.TMvRichEditForm.CreateModal(MvRichEditFormUnit.TMvRichEditForm.ji.bss, (TRichEdit)Sender);
        }

        /// <summary>
        /// Looks up aAddress under the form model and appends its string to aMemo's text through
        /// AddTextToMemoText. Nothing happens when the form model is null, the address is not found
        /// or the value is empty. The cast requires the model at aAddress to be a TStrMd.
        /// </summary>
        internal void GetLastYearMemoText(MvModelViewControlsUnit.TMvMemo aMemo, string aAddress)
        {
            TMd lMd;
            lMd = FFormData;
            if (lMd != null)
            {
                lMd = lMd.GetModelWithAddress(aAddress);
                string LastYearText;
                if (lMd != null)
                    LastYearText = ((TStrMd)lMd).Value;
                else
                    LastYearText = "";
                if (!string.IsNullOrEmpty(LastYearText))
                {   
                    aMemo.SetFocus();
                    aMemo.Text = AuditBasicUnit.TAuditBasic.AddTextToMemoText(aMemo.Text, LastYearText);
                }
            }
        }

        /// <summary>
        /// Appends seven previous-year sections to the rich edit in a fixed order and does not
        /// clear it first. A section whose getter returns null writes nothing.
        /// </summary>
        internal void GetLastYearMemoTexts()
        {
            // Sammenfatning 
            AddStringInRichEdit(MvMemo1RichEdit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummationLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.lm.buw, FAppStorageUnit));

            // Konklusion av risiko 
            AddStringInRichEdit(MvMemo1RichEdit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetConclusionOfRiskMemoLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.lm.buw, FAppStorageUnit));

            // Beslutninger/ referater
            AddStringInRichEdit(MvMemo1RichEdit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetMinutesLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.lm.buw, FAppStorageUnit));

            // Ajourføring av omfattningsanalysen
            AddStringInRichEdit(MvMemo1RichEdit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetUpdateLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.lm.buw, FAppStorageUnit));

            // Møtenotater
            AddStringInRichEdit(MvMemo1RichEdit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetMeetingNotesLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.lm.buw, FAppStorageUnit));

            // Sammanfattning av revisionen/ försättsblad page
            AddStringInRichEdit(MvMemo1RichEdit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetSummaryMemoLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.lm.buw, FAppStorageUnit));

            // Slutsatser
            AddStringInRichEdit(MvMemo1RichEdit, MvSummaryReviewUnit.TMvSummaryReviewModel.GetConclusionLastYear(MvSummaryReviewUnit.TMvSummaryReviewModel.lm.buw, FAppStorageUnit));
        }

        /// <summary>
        /// Writes the caption in bold with the end of the financial year in parentheses, then the
        /// value indented by three spaces, both at size 8. A null box writes nothing. A non-null
        /// box is freed here, so callers hand over ownership and must not use it afterwards.
        /// </summary>
        private void AddStringInRichEdit(TRichEdit aRichEdit, ReTypes.TCaptionValueBox aCaptionValueBox)
        {
            if (aCaptionValueBox != null)
            {
                AuditBasicUnit.TAuditBasic.AddStringInRichEdit(aRichEdit, 8, TFontStyles.fsBold, aCaptionValueBox.Caption + " (" + CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 2) + ")");
                AuditBasicUnit.TAuditBasic.AddStringInRichEdit(aRichEdit, 8, default(TFontStyles), "   " + aCaptionValueBox.StrValue);
                aCaptionValueBox.Free();
            }
        }

        /// <summary>
        /// Shows exactly one of the two memos, chosen by EditCheckBox.Checked.
        /// </summary>
        internal void SetChoiceOfMemo(bool OwnTextMvMemoFocus)
        {
            MvMemo1RichEdit.Visible = !EditCheckBox.Checked;
            OwnTextMvMemo.Visible = EditCheckBox.Checked;
            
            // show checkboxes only if the edit check box is visible
            if (EditCheckBox.Visible)
            {
                Print_to_PM_Significant_MvCheckBox1.Visible = EditCheckBox.Checked;
                AddToLetter_Significant_MvCheckBox2.Visible = EditCheckBox.Checked;
                AddToModified_Significant_MvCheckBox2.Visible = EditCheckBox.Checked;
            }

            // Focus is requested only on the click path. InitGui passes false so that no memo is
            // focused while the page is being set up.
            if (OwnTextMvMemoFocus)
            {
                if (EditCheckBox.Checked)
                    OwnTextMvMemo.SetFocus();
            }
        }

        /// <summary>
        /// M and D are converted to double before dividing so the ratio keeps its fraction: M=144
        /// and D=96 give 1.5, where integer division would give 1.
        /// </summary>
        protected internal override void ChangeScale(int M, int D)
        {
            double d_M = M;
            double d_D = D;

            FScaleRatio = d_M / d_D;

            // The rich edit's RTF is saved to a stream before the base rescale and loaded back
            // after it, so the formatted content survives the scaling. The stream returned here is
            // handed to the load call.
            TStream lStream = TScaleUtils.SaveTempRtf(TScaleUtils.hi.bqw, MvMemo1RichEdit);
            base.ChangeScale(M, D);
            TScaleUtils.LoadTempRtfAndFreeStream(TScaleUtils.hi.bqw, MvMemo1RichEdit, lStream);
        }

        // Init block of Gui items
        public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
        {
            FScaleRatio = 1;
            FAppStorageUnit = AppStorageUnit;
            FFormData = (MvPlanningUnit.TMvEventsAndObservationsPlanningModel)AuditFormMd;

            // The model manager and base address must be set before GetModel is called for the top
            // panel below. The casts require the storage unit to be a TAuditStorageUnit and the
            // form model to be a TMvEventsAndObservationsPlanningModel.
            PlanningModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager;
            PlanningModelView.BaseAddress = FFormData.GetAddress().GetAsString();

            // A negative VCL font height sets the character height in pixels, excluding internal
            // leading.
            MvMemo1RichEdit.Font.Height = -11;

            TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
            // The top panel reports the height it needs. That value is truncated to int for the
            // host panel before the frame is aligned to fill it.
            double lTopPanelFrameHeight = TopPanel_Frame.Init(FAppStorageUnit, PlanningModelView.GetModel(""), true);
            MainTopPanel.Height = (int)lTopPanelFrameHeight;
            TopPanel_Frame.Align = TAlign.alClient;

            SelectFirst();

            // color for the main panel
            BottomPanel.ParentBackground = false;
            BottomPanel.Color = TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.hk.bqy);

            // own text choosen or not
            if (EditCheckBox.Checked)
                OwnTextMvMemo.Visible = true;
            else
                OwnTextMvMemo.Visible = false;

            MvMemo1RichEdit.Color = TColorStyle.GetDisabledColor(ColorStyleUnit.TColorStyle.hk.bqy);
            MvMemo1RichEdit.Visible = (!EditCheckBox.Checked);
            // The rich edit is filled again on every InitGui call.
            GetLastYearMemoTexts();

            HasValuesFromSummary = false;
            // Reapplies the memo visibility chosen above and also toggles the significant
            // checkboxes when EditCheckBox is visible.
            this.SetChoiceOfMemo(false);

            // Hints on both memos are enabled only when the active storage unit's language equals
            // NOR, compared case-insensitively.
            if (Borland.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"))
            {
                ConclusionMvMemo.ShowHint = true;
                MvMemo1RichEdit.ShowHint = true;
            }

            TCompData.SetCbCaption(Print_to_PM_Significant_MvCheckBox1, AddToLetter_Significant_MvCheckBox2, AddToModified_Significant_MvCheckBox2);
            // This runs after SetChoiceOfMemo, so GetShowThirdCBAddToModified sets the third
            // significant checkbox's visibility, not EditCheckBox. That holds until the edit box
            // is next clicked.
            AddToModified_Significant_MvCheckBox2.Visible = TCompData.GetShowThirdCBAddToModified();

            TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetter_Conclusion_MvCheckBox, AddToMidified_Conclusion_MvCheckBox);
            AddToMidified_Conclusion_MvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();
        }

        // Done block of Gui items
        public void DoneGui()
        {
        }

        public string GetHelpId()
        {
            string lResult;

            // Uses the country-specific help id for this form and frame type when GetFormHelpId
            // returns true, and a fixed default otherwise.
            if (((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, 0, out lResult))
                return lResult;
            else
                return "EventsAndObservationsPlanning_MONITOR";
        }
    }
}
