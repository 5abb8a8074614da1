/*
 * Provides the screen frame for the planning memo. InitGui binds its model-aware controls to a
 * TMvPlanningMemoModel through PlanningModelView and builds the top panel, and the link label
 * copies last year's conclusion into the memo. The view's ModelManager and BaseAddress are set
 * from the storage unit and the model before anything reads through the view. Reconnect runs last
 * to rebind the three checkboxes. The report models create this frame only to read
 * ConclusionLabel.Caption.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

using CompDataUnit;
using MvViewUnit;
using MvModelUnit;
using MvModelViewControlsUnit;
using AuditFormMdUnit;
using ColorStyleUnit;
using BaseAppStorageUnit;
using TopPanelFrameUnit;
using MvPlanningUnit;
using AuditStorageUnit;
using AuditBasicUnit;


namespace MvPlanning_PlanningMemoViewUnit
{
    [TUnitName("MvPlanning_PlanningMemoViewUnit")]
    public class TMvPlanning_PlanningMemoFrame : TFrame, AuditMvViewUnit.IAuditViewGui
    {
        static TMvPlanning_PlanningMemoFrame()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvPlanning_PlanningMemoViewUnit.Units.MvPlanning_PlanningMemoViewUnit).TypeHandle);
        }

        public TMvPlanning_PlanningMemoFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        public TScrollBox BottomScrollBox;
        public TPanel BottomPanel;
        /// <summary>
        /// FAppStorageUnit and FFormData stay null until InitGui runs, and until then
        /// GetLastYearMemoText does nothing.
        /// </summary>
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal MvPlanningUnit.TMvPlanningMemoModel FFormData;
        public TScrollBox ScrollBox1;
        public TPanel ConclusionPanel;
        public TShape Shape2;
        public TLabel ConclusionLabel;
        public MvModelViewControlsUnit.TMvMemo MvMemo1;
        public MvModelViewControlsUnit.TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
        public MvModelViewControlsUnit.TMvCheckBox AddToLetter_Conclusion_MvCheckBox;
        public TPanel MainTopPanel;
        internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
        public MvViewUnit.TView PlanningModelView;
        public MvModelViewControlsUnit.TMvCheckBox AddToModified_Conclusion_MvCheckBox;
        public MvModelViewControlsUnit.TMvLinkLabel MvLinkLabel1;

        public void MvLinkLabel1Click(System.Object Sender)
        {
            GetLastYearMemoText(MvMemo1, "conclusion-last-year");
        }

        /// <summary>
        /// Looks up aAddress below FFormData. When it names a string model with a non-empty value,
        /// the method focuses the memo and lets AddTextToMemoText combine the old memo text with
        /// that value. A missing model or an empty value leaves the memo unchanged, and the cast
        /// throws if the address names a model that is not a string model.
        /// </summary>
        internal void GetLastYearMemoText(TMvMemo aMemo, string aAddress)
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

        public void InitGui(TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
        {
            FAppStorageUnit = AppStorageUnit;
            // Throws InvalidCastException unless the form metadata is a TMvPlanningMemoModel.
            FFormData = (MvPlanningUnit.TMvPlanningMemoModel)AuditFormMd;
            PlanningModelView.ModelManager = ((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).ModelManager;
            // Set before the top panel init, which reads PlanningModelView.GetModel(""), and
            // before Reconnect binds the checkboxes to the view.
            PlanningModelView.BaseAddress = FFormData.GetAddress().GetAsString();
            TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);

            // Init returns a height, and MainTopPanel is sized to fit the top panel frame.
            MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, PlanningModelView.GetModel(""), true);
            TopPanel_Frame.Align = TAlign.alClient;

            SelectFirst();

            this.BottomPanel.ParentBackground = false;
            this.BottomPanel.Color = TColorStyle.GetMainPanelColor(TColorStyle.hs.buh);

            TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetter_Conclusion_MvCheckBox, AddToModified_Conclusion_MvCheckBox);
            // The third checkbox is shown only when TCompData allows it.
            AddToModified_Conclusion_MvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();

            Reconnect();

        }

        public void DoneGui()
        {
        }

        public string GetHelpId()
        {
            string Result = null;
            return Result;
        }

        public void Reconnect()
        {
            AddToLetter_Conclusion_MvCheckBox.ReconnectToView(PlanningModelView);
            Print_to_PM_Conclusion_MvCheckBox.ReconnectToView(PlanningModelView);
            AddToModified_Conclusion_MvCheckBox.ReconnectToView(PlanningModelView);
        }

    }
}
