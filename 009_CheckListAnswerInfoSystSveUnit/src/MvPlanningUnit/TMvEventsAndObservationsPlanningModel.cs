/*
 * Adds the string and flag models for an events-and-observations planning page to the planning
 * model, and turns two of its texts into report output. PageFactory registers the models.
 * AddOwnReportData and GenerateReport each build a temporary frame with no owner, read two label
 * captions from it to use as headings, and free it in a finally block. The own-text section is
 * emitted only when the 'editnotes' flag is set. The observations-previous-audits section is
 * always processed.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

using AuditReportGeneratorUnit;
using BaseAppStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using NavigationViewTypesUnit;
using PrintOwnReportUnit;
using ReTypes;


namespace MvPlanningUnit
{
    [TUnitName("MvPlanningUnit")]
    public partial class TMvEventsAndObservationsPlanningModel : MvPlanningUnit.TMvPlanningModel
    {
        /// <summary>
        /// Runs the base factory first, then registers each model by address. Both report methods
        /// rely on this pairing: the flag names ending in 2 go with own-text, and the unsuffixed
        /// flags go with observations-previous-audits-text.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
        {
            base.PageFactory(ItemMd, FormCaption);
            AddModel(new TStrMd("own-text"), true);
            AddModel(new TStrMd("observations-previous-audits-text"), true);
            AddModel(new TBoolMd("editnotes", false, true), true);
            AddModel(new TStrMd("comment-last-year"), true);
            AddModel(new TBoolMd("add-to-pm", false, true), true);
            AddModel(new TBoolMd("add-to-letter-description", false, true), true);
            AddModel(new TBoolMd("add-to-modified", false, true), true);

            AddModel(new TBoolMd("add-to-pm2", false, true), true);
            AddModel(new TBoolMd("add-to-letter-description2", false, true), true);
            AddModel(new TBoolMd("add-to-modified2", false, true), true);
        }

        public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
        {
            // The frame is created only to read label captions, and it has no owner, so it must be
            // freed here; the finally block frees it even if adding a note throws.
            MvPlanning_EventsAndObservationsPlanningViewUnit.TMvPlanning_EventsAndObservationsPlanningFrame lView = new MvPlanning_EventsAndObservationsPlanningViewUnit.TMvPlanning_EventsAndObservationsPlanningFrame(null);

            try
            {
                if (lView != null)
                {
                    string lCaption;

                    // The cast assumes PageFactory registered 'editnotes' as a TBoolMd. When the
                    // flag is false, the own-text note is left out of the page entirely.
                    if (((TBoolMd)GetModelWithAddress("editnotes")).Value)
                    {
                        lCaption = lView.SignificantLabel.Caption;
                        ReportPage.AddNoteCb3(lCaption, this, "own-text", new string[] { "add-to-pm2", "add-to-letter-description2", "add-to-modified2" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                    }

                    lCaption = lView.ConclusionLabel.Caption;
                    // The three flag addresses are passed in the order PM, letter, modified, the
                    // same order as the pm2/letter-description2/modified2 list used for own-text.
                    ReportPage.AddNoteCb3(lCaption, this, "observations-previous-audits-text", new string[] { "add-to-pm", "add-to-letter-description", "add-to-modified" }, TReportIncludeNCOption.ncNotes, ReportOptions.Options);
                }
            }
            finally
            {
                TObjectHelper.Free(lView);
            }
        }

        public override TReportGeneratorData GenerateReport(TReportGeneratorSettings Settings)
        {
            TReportGeneratorData lResult = new TReportGeneratorData();
            MvPlanning_EventsAndObservationsPlanningViewUnit.TMvPlanning_EventsAndObservationsPlanningFrame lView;
            string lCaption = "";

            lView = new MvPlanning_EventsAndObservationsPlanningViewUnit.TMvPlanning_EventsAndObservationsPlanningFrame(null);
            try
            {
                if (lView != null)
                {
                    if (((TBoolMd)GetModelWithAddress("editnotes")).Value)
                    {
                        lCaption = lView.SignificantLabel.Caption;
                        // Tries the destinations in the order PM, letter to board, modified, and
                        // moves on only when AddComment returns false. The last argument says
                        // whether that destination is selected in Settings.Statuses: with only
                        // rgsLetterToBoard set, for example, the PM call receives false.
                        if (!lResult.AddComment(lCaption, this, "own-text", "add-to-pm2", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0))
                        {
                            if (!lResult.AddComment(lCaption, this, "own-text", "add-to-letter-description2", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                                lResult.AddComment(lCaption, this, "own-text", "add-to-modified2", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
                        }
                    }

                    lCaption = lView.ConclusionLabel.Caption;

                    // Same fallback chain for the observations text, which is not gated by
                    // 'editnotes'.
                    if (!lResult.AddComment(lCaption, this, "observations-previous-audits-text", "add-to-pm", (Settings.Statuses & TReportGeneratorStatuses.rgsToPM) != 0))
                    {
                        if (!lResult.AddComment(lCaption, this, "observations-previous-audits-text", "add-to-letter-description", (Settings.Statuses & TReportGeneratorStatuses.rgsLetterToBoard) != 0))
                            lResult.AddComment(lCaption, this, "observations-previous-audits-text", "add-to-modified", (Settings.Statuses & TReportGeneratorStatuses.rgsToModified) != 0);
                    }
                }
            }
            finally
            {
                TObjectHelper.Free(lView);
            }

            return lResult;
        }

        public TMvEventsAndObservationsPlanningModel(TMvFormItemMd ItemMd)
            : base(ItemMd)
        {
        }

        /// <summary>
        /// Constructor for loading from XML; it forwards all arguments to the base and adds
        /// nothing.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TMvEventsAndObservationsPlanningModel(Borland.Vcl.IXMLNode ModelElement, string FileVersion, MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa aOption = 0)
            : base(ModelElement, FileVersion, aOption)
        {
        }

    }
}
