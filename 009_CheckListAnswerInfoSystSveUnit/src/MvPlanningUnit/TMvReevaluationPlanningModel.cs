/*
 * Holds the data for the reevaluation planning page: three reconsidered texts (accounting
 * estimates, groups and overall risk), their last-year texts, and three include flags per text,
 * and sends each text to the report. Both report methods create an unowned reevaluation frame only
 * to borrow its label captions. They then handle overall risk, accounting estimates and groups, in
 * that order. Each text is paired with the flags of one suffix: "-risk" for overall risk, no
 * suffix for estimates, and "-groups" for groups.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;


using CompDataUnit;
using StorageTypes;
using AuditStorageUnit;
using MvNavigationTreeUnit;
using MvModelUnit;
using ReTypes;
using PrintOwnReportUnit;
using BaseAppStorageUnit;
using MvPlanning_ReevaluationViewUnit;

namespace MvPlanningUnit
{
    [TUnitName("MvPlanningUnit")]
    public partial class TMvReevaluationPlanningModel : TMvPlanningModel
    {
        static TMvReevaluationPlanningModel()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvPlanningUnit.Units.MvPlanningUnit).TypeHandle);
        }

        [TIdentifier("CreateXml")]
        public TMvReevaluationPlanningModel(IXMLNode ModelElement, string FileVersion, TMd.__n61fe8b8c67aa6043a72eb7fa aCreateReason = default(TMd.__n61fe8b8c67aa6043a72eb7fa)) : base(ModelElement, FileVersion, aCreateReason)
        {
        }

        public TMvReevaluationPlanningModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            // The three last-year texts are what the frame's link labels copy into its memos. The
            // nine flags come three per text, named add-to-pm, add-to-letter-description and
            // add-to-modified plus the suffix of their text.
            base.PageFactory(ItemMd, FormCaption);
            AddModel(new TStrMd("reconsideration-of-acc-est"), true);
            AddModel(new TStrMd("reconsideration-of-groups"), true);
            AddModel(new TStrMd("reconsideration-of-overall-risk"), true);
            AddModel(new TStrMd("reconsideration-last-year-est"), true);
            AddModel(new TStrMd("reconsideration-last-year-groups"), true);
            AddModel(new TStrMd("reconsideration-last-year-risk"), true);
            AddModel(new TBoolMd("add-to-pm", false, true), true);
            AddModel(new TBoolMd("add-to-letter-description", false, true), true);
            AddModel(new TBoolMd("add-to-modified", false, true), true);
            AddModel(new TBoolMd("add-to-pm-risk", false, true), true);
            AddModel(new TBoolMd("add-to-letter-description-risk", false, true), true);
            AddModel(new TBoolMd("add-to-modified-risk", false, true), true);
            AddModel(new TBoolMd("add-to-pm-groups", false, true), true);
            AddModel(new TBoolMd("add-to-letter-description-groups", false, true), true);
            AddModel(new TBoolMd("add-to-modified-groups", false, true), true);
        }

        public override void AddOwnReportData(TBaseAppStorageUnit AppStorageUnit, TItemMd TreeMd, TOwnReportOptions ReportOptions, TOwnReportPage ReportPage)
        {
            // Created without an owner only to read captions, and freed in finally even when a
            // note call throws.
            TMvPlanning_ReevaluationFrame View = new TMvPlanning_ReevaluationFrame(null);
            try
            {
                if (View != null)
                {
                    String Caption;
                    Caption = View.ReconsiderationOfOverallRiskLabel.Caption;
                    // Every call passes its flags in the same order: PM, letter description,
                    // modified.
                    ReportPage.AddNoteCb3(Caption, this, "reconsideration-of-overall-risk", new String[] { "add-to-pm-risk", "add-to-letter-description-risk", "add-to-modified-risk" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                    Caption = View.ReconsiderationOfAccEstsLabel.Caption;
                    ReportPage.AddNoteCb3(Caption, this, "reconsideration-of-acc-est", new String[] { "add-to-pm", "add-to-letter-description", "add-to-modified" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                    Caption = View.ReconsiderationOfGroupsLabel.Caption;
                    ReportPage.AddNoteCb3(Caption, this, "reconsideration-of-groups", new String[] { "add-to-pm-groups", "add-to-letter-description-groups", "add-to-modified-groups" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                }
            }
            finally
            {
                Borland.Delphi.TObjectHelper.Free(View);
            }
        }

        public override AuditReportGeneratorUnit.TReportGeneratorData GenerateReport(AuditReportGeneratorUnit.TReportGeneratorSettings Settings)
        {
            TMvPlanning_ReevaluationFrame View = null;
            AuditReportGeneratorUnit.TReportGeneratorData Data = new AuditReportGeneratorUnit.TReportGeneratorData();
            View = new TMvPlanning_ReevaluationFrame(null);
            try
            {
                if (View != null)
                {
                    String Caption;
                    Caption = View.ReconsiderationOfOverallRiskLabel.Caption;
                    // In each section the three AddComment calls are chained. The letter flag is
                    // tried only if the PM call returns false, and the modified flag only if both
                    // earlier calls return false. The last argument of each call tells whether
                    // Settings.Statuses has rgsToPM, rgsLetterToBoard or rgsToModified set.
                    if (!Data.AddComment(Caption, this, "reconsideration-of-overall-risk", "add-to-pm-risk", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                        if (!Data.AddComment(Caption, this, "reconsideration-of-overall-risk", "add-to-letter-description-risk", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                            Data.AddComment(Caption, this, "reconsideration-of-overall-risk", "add-to-modified-risk", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                    // Caption is reused, so it has to be reassigned before each section, or the
                    // previous label's text would head this one.
                    Caption = View.ReconsiderationOfAccEstsLabel.Caption;
                    if (!Data.AddComment(Caption, this, "reconsideration-of-acc-est", "add-to-pm", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                        if (!Data.AddComment(Caption, this, "reconsideration-of-acc-est", "add-to-letter-description", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                            Data.AddComment(Caption, this, "reconsideration-of-acc-est", "add-to-modified", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                    // Groups comes last, and its flags carry the -groups suffix that matches the
                    // keys PageFactory added.
                    Caption = View.ReconsiderationOfGroupsLabel.Caption;
                    if (!Data.AddComment(Caption, this, "reconsideration-of-groups", "add-to-pm-groups", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM) != 0))
                        if (!Data.AddComment(Caption, this, "reconsideration-of-groups", "add-to-letter-description-groups", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                            Data.AddComment(Caption, this, "reconsideration-of-groups", "add-to-modified-groups", (Settings.Statuses & AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToModified) != 0);
                }
            }
            finally
            {
                Borland.Delphi.TObjectHelper.Free(View);
            }
            // Data is returned after all three sections, holding whatever AddComment added to it.
            return Data;
        }
    }
}
