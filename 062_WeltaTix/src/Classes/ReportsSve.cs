/*
 * Adds a Swedish audit report to the Reports flow: ReportsSve adds a printout for
 * TMvAuditReportSveModel and uses its own column layout. Everything else, including the tree
 * lookup and the Print methods, is inherited from Reports. Because GetReport is virtual, those
 * inherited methods reach the override when they run on a ReportsSve instance.
 */
using AuditFormMdUnit;
using AuditPrint;
using AuditPrint_FormToReport;
using BaseAppStorageUnit;
using DataModelTypes;
using DataProviderInterfaceUnit;
using DataProviderUnit;
using ExternalDocumentPrintTreeUnit;
using GenericCheckListDocumentUnit;
using Cyvevia.DataModel;
using CyveviaHelpers;
using CyveviaSystemTypes;
using MvModelUnit;
using MvNavigationTreeUnit;
using PdfExportSettingsUnit;
using PdfGeneratorUnit;
using RendableReportUnit;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;
using System;
using AuditStorageUnit;
using MvAssessmentUnit;
using MvAssignmentEntryUnit;
using MvDescriptionListUnit;
using MvSummaryJudgeMentListUnit;
using MvAptaTestUnit;
using CYVEVIAMessagesUnit;
using MvCompanyDescriptionUnit;
using PrintFundamentalDataUnit;
using MvFundamentalDataUnit;
using MvGeneralActionsTopUnit;
using MvRoutineDescriptionUnit;
using PrintRoutineDescriptionUnit;
using PrintGeneralActionsTopUnit;
using MvPlanningUnit;
using MvStartPlanningHeadUnit;
using PrintCompanyDescriptionUnit;
using PrintDocumentationGuideUnit;
using PrintPlanningUnit;
using MvDocumentationGuideUnit;

using MvClosingAuditCheckListUnit;
using PrintClosingAuditCheckListUnit;
using MvSummaryReviewUnit;
using PrintSummaryReviewUnit;
using MvFollowUpCheckListUnit;
using PrintFollowUpUnit;
using PrintDescriptionListUnit;
using PrintSummaryJudgement;
using PrintAssignmentEntryUnit;
using MvDiagram_AnalysisUnit;
using PrintDiagram_AnalysisUnit;
using MvOtherInformationTopUnit;
using MvAssesmTopUnit;
using PrintOtherInformationTopUnit;
using PrintAssesmTopUnit;
using PrintAnalysisHeadUnit;
using MvAnalysisHeadUnit;
using PrintAssessmentUnit;
using PrintMvAptaTestUnit;
using MvIncommingBalanceUnit;
using PrintIncommingBalanceUnit;
using MvKeyRatioSummaryReviewUnit;
using PrintKeyRatioSummaryReviewUnit;
using PrintReviewAccountsUnit;
using PrintStartPlanningHeadUnit;
using MvReviewAccountsUnit;
using PrintEvaluationOfAchievedAuditUnit;
using MvEvaluationOfAchievedAuditCheckListUnit;
using WordProcessorModelUnit;
using MvUtilsUnit;
using WpReportUnit;
using RePrintWorkPaperUnit;
using PrintErrorNotationSummaryUnit;
using Borland.Delphi;
using Borland.Vcl;
using AuditReportSveDocumentUnit;
using PrintAuditReportSettingsSveUnit;

namespace WeltaTix.Classes
{
    public class ReportsSve : Reports
    {
        /// <summary>
        /// Checks the one model type this class adds, then defers to the base chain. That chain
        /// does not list TMvAuditReportSveModel, so this check cannot hide any base branch.
        /// </summary>
        protected override TAuditMvPrintout GetReport(TAuditFormMd AuditFormMd, string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
        {
            if (AuditFormMd.GetType() == typeof(TMvAuditReportSveModel))
            {
                return new TPrintAuditReportSettingsSve(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else
                return base.GetReport(AuditFormMd, ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
        }

        /// <summary>
        /// Replaces the base options entirely with a different set of five flags and does not call
        /// base. UseGlobalUnitLayout is therefore never set here, AuditFormMdType is never read,
        /// and every type, including null, gets the same options.
        /// </summary>
        public override IAuditPrintSettings GetSettings(Type AuditFormMdType)
        {
            var Settings = new TAuditPrintSettings();
            Settings.Options = TAuditPrintOptions.LedColumnWidth1_8cm | TAuditPrintOptions.YearAmountColumnWidth2cm | TAuditPrintOptions.PreviousYearRightJustify | TAuditPrintOptions.AdjustmentTextColumnWidth | TAuditPrintOptions.AdjustmentTextRowSpecificHeight;

            return Settings;
        }

    }
}
