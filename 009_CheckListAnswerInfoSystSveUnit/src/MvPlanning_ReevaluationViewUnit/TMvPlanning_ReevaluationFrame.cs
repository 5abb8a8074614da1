/*
 * Provides the screen frame for reevaluation planning, bound to a TMvReevaluationPlanningModel
 * through PlanningModelView. It shows three memo sections (overall risk, accounting estimates and
 * groups), each with a link label that copies last year's text into its memo through
 * GetLastYearMemoText. InitGui wires up the view and the top panel, and GetHelpId asks the
 * country-specific settings for a help id. The report models create this frame only to read the
 * three section label captions.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;


using CompDataUnit;
using MvViewUnit;
using MvModelUnit;
using MvModelViewControlsUnit;
using AuditFormMdUnit;
using BaseAppStorageUnit;
using ColorStyleUnit;
using TopPanelFrameUnit;
using AuditBasicUnit;

namespace MvPlanning_ReevaluationViewUnit
{
    [TUnitName("MvPlanning_ReevaluationViewUnit")]
    public class TMvPlanning_ReevaluationFrame : TFrame, AuditMvViewUnit.IAuditViewGui
    {
        static TMvPlanning_ReevaluationFrame()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvPlanning_ReevaluationViewUnit.Units.MvPlanning_ReevaluationViewUnit).TypeHandle);
        }

        public TMvPlanning_ReevaluationFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public TScrollBox BottomScrollBox;
        public TPanel BottomPanel;
        /// <summary>
        /// FAppStorageUnit and FFormData are set only by InitGui.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal MvPlanningUnit.TMvReevaluationPlanningModel FFormData;
        public TScrollBox ScrollBox1;
        public TPanel MainTopPanel;
        internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
        public MvViewUnit.TView PlanningModelView;
        public TPanel Panel5;
        public MvModelViewControlsUnit.TMvMemo MvMemo1;
        public TPanel Panel4;
        public MvModelViewControlsUnit.TMvCheckBox AddToModifiedMvCheckBox;
        public MvModelViewControlsUnit.TMvCheckBox AddToLetterMvCheckBox;
        public MvModelViewControlsUnit.TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
        public TLabel ReconsiderationOfAccEstsLabel;
        public TShape Shape6;
        public TPanel Panel6;
        public TPanel Panel7;
        public TShape Shape1;
        public TLabel ReconsiderationOfGroupsLabel;
        public MvModelViewControlsUnit.TMvMemo MvMemo4;
        public TPanel Panel1;
        public MvModelViewControlsUnit.TMvCheckBox MvCheckBox1;
        public MvModelViewControlsUnit.TMvCheckBox MvCheckBox2;
        public MvModelViewControlsUnit.TMvCheckBox MvCheckBox3;
        public TPanel Panel3;
        public TPanel Panel8;
        public TPanel Panel2;
        public MvModelViewControlsUnit.TMvCheckBox MvCheckBox4;
        public MvModelViewControlsUnit.TMvCheckBox MvCheckBox5;
        public MvModelViewControlsUnit.TMvCheckBox MvCheckBox6;
        public MvModelViewControlsUnit.TMvMemo MvMemo3;
        public TLabel ReconsiderationOfOverallRiskLabel;
        public TShape Shape2;
        public MvModelViewControlsUnit.TMvLinkLabel SummationMvLinkLabel;

        /// <summary>
        /// Links are paired with memos as follows: this label fills MvMemo3 from the risk text,
        /// MvLinkLabel1 fills MvMemo4 from the groups text, and MvLinkLabel2 fills MvMemo1 from the
        /// estimates text. The addresses must match the keys added by the model's PageFactory.
        /// </summary>
        public void SummationMvLinkLabelClick(System.Object Sender)
        {
            GetLastYearMemoText(MvMemo3, "reconsideration-last-year-risk");
        }

        public MvModelViewControlsUnit.TMvLinkLabel MvLinkLabel1;

        public void MvLinkLabel1Click(System.Object Sender)
        {
            GetLastYearMemoText(MvMemo4, "reconsideration-last-year-groups");
        }

        public MvModelViewControlsUnit.TMvLinkLabel MvLinkLabel2;

        public void MvLinkLabel2Click(System.Object Sender)
        {
            GetLastYearMemoText(MvMemo1, "reconsideration-last-year-est");
        }

        public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
        {
            FAppStorageUnit = AppStorageUnit;
            // Throws InvalidCastException unless the form metadata is a
            // TMvReevaluationPlanningModel.
            FFormData = (MvPlanningUnit.TMvReevaluationPlanningModel)AuditFormMd;
            PlanningModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager;
            // The view's base address is set before the top panel init reads the model through
            // PlanningModelView.
            PlanningModelView.BaseAddress = FFormData.GetAddress().GetAsString();
            TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);

            MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, PlanningModelView.GetModel(""), true);
            TopPanel_Frame.Align = TAlign.alClient;
            // ParentBackground is switched off on both panels so that each paints its own Color,
            // but only BottomPanel gets a new color here.
            MainTopPanel.ParentBackground = false;

            this.BottomPanel.ParentBackground = false;
            this.BottomPanel.Color = TColorStyle.GetMainPanelColor(TColorStyle.hs.buh);

            SelectFirst();

            // Captions go to the three named checkboxes for PM, letter and modified, and only the
            // third one's visibility depends on TCompData.
            TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox);
            AddToModifiedMvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();

        }

        public void DoneGui()
        {
        }

        /// <summary>
        /// Reads the string model at aAddress under FFormData. If it exists and is non-empty, the
        /// method focuses aMemo and sets its text to what AddTextToMemoText builds from the current
        /// text and that value; otherwise the memo is left as it is. The cast throws if the address
        /// names a model that is not a string model.
        /// </summary>
        public void GetLastYearMemoText(TMvMemo aMemo, string aAddress)
        {
            TMd lMd;
            lMd = FFormData;
            if (lMd != null)
            {
                lMd = lMd.GetModelWithAddress(aAddress);
                String lMsg;
                if (lMd != null)
                    lMsg = ((TStrMd)lMd).Value;
                else
                    lMsg = "";
                if (!System.String.IsNullOrEmpty(lMsg))
                {
                    aMemo.SetFocus();
                    aMemo.Text = TAuditBasic.AddTextToMemoText(aMemo.Text, lMsg);
                }
            }
        }

        public string GetHelpId()
        {
            string Address;
            // Passes the form data, this frame's runtime type name and 0. When the lookup returns
            // false, the fixed id "InstructionsPlanning_MONITOR" is used. CountrySpecific is read
            // through FAppStorageUnit, so InitGui must have run first.
            if (((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, this.GetType().Name, 0, out Address))
                return Address;
            else
                return "InstructionsPlanning_MONITOR";
        }

    }
}
