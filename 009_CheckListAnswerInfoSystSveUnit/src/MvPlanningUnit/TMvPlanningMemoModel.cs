/*
 * Holds the data for the planning memo page and passes its conclusion into two report paths.
 * PageFactory registers a conclusion text, a last-year text and three include flags.
 * AddOwnReportData and GenerateReport each create a view frame only to read its conclusion label
 * caption, hand the conclusion and its flags to the report, and free the frame afterwards. The
 * frame's link label reads "conclusion-last-year" from these models.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;


using PrintOwnReportUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;
using MvModelUnit;
using ReTypes;

namespace MvPlanningUnit
{
    [TUnitName("MvPlanningUnit")]
    public partial class TMvPlanningMemoModel : TMvPlanningModel
    {
        static TMvPlanningMemoModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvPlanningUnit.Units.MvPlanningUnit).TypeHandle);
        }

        [TIdentifier("CreateXml")]
        public TMvPlanningMemoModel(IXMLNode ModelElement, string FileVersion, TMd.__n61fe8b8c67aa6043a72eb7fa aCreateReason = default(TMd.__n61fe8b8c67aa6043a72eb7fa)) : base(ModelElement, FileVersion, aCreateReason)
        {
        }

        public TMvPlanningMemoModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            // The base pages are added first. The keys below are the addresses that the report
            // methods and the frame look up, so renaming one breaks those lookups.
            base.PageFactory(ItemMd, FormCaption);
            AddModel(new TStrMd("conclusion"), true);
            AddModel(new TStrMd("conclusion-last-year"), true);
            AddModel(new TBoolMd("add-to-pm", false, true), true);
            AddModel(new TBoolMd("add-to-letter-description", false, true), true);
            AddModel(new TBoolMd("add-to-modified", false, true), true);
        }

        public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
        {
            // An unowned frame is created only so that the report heading uses the caption the
            // screen label carries. The finally block frees it even if adding the note throws.
            object View = new MvPlanning_PlanningMemoViewUnit.TMvPlanning_PlanningMemoFrame(null);
            try
            {
                if (View != null)
                {
                    String Caption;
                    Caption = (View as MvPlanning_PlanningMemoViewUnit.TMvPlanning_PlanningMemoFrame).ConclusionLabel.Caption;
                    ReportPage.AddNoteCb3(Caption, this, "conclusion", new String[] { "add-to-pm", "add-to-letter-description", "add-to-modified" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                }
            }
            finally
            {
                Borland.Delphi.TObjectHelper.Free(View);
            }
        }

        public override AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
        {
            object View = null;
            AuditReportGeneratorUnit.TReportGeneratorData Data = new AuditReportGeneratorUnit.TReportGeneratorData();
            View = new MvPlanning_PlanningMemoViewUnit.TMvPlanning_PlanningMemoFrame(null);
            try
            {
                if (View != null)
                {
                    String Caption;
                    Caption = (View as MvPlanning_PlanningMemoViewUnit.TMvPlanning_PlanningMemoFrame).ConclusionLabel.Caption;
                    // The calls are chained. The letter flag is tried only when the PM call
                    // returns false, and the modified flag only when both earlier calls return
                    // false, so a true return skips the later calls. Each call's last argument
                    // tells whether Settings.Statuses has the matching bit set: rgsToPM,
                    // rgsLetterToBoard or rgsToModified.
                    if (!Data.AddComment(Caption, this, "conclusion", "add-to-pm", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                        if (!Data.AddComment(Caption, this, "conclusion", "add-to-letter-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                            Data.AddComment(Caption, this, "conclusion", "add-to-modified", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                }
            }
            finally
            {
                Borland.Delphi.TObjectHelper.Free(View);
            }
            return Data;
        }
    }
}
