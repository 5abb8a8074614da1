/*
 * Turns a node of the audit navigation tree into a printable report and hands it to the report
 * generator manager for preview, printing or export. GetReportFromTreeNode reads the node's
 * address and looks up the stored form model at that address. It passes that model to GetReport,
 * which picks a printout class by the model's exact runtime type. Print and
 * PrintNoPageBreakReportPart both start from that lookup, and Print also emits each attached file
 * as its own outline entry when a hyperlink-style PDF export is running. A second Print overload
 * handles word-processor documents without any tree lookup, and GetSettings supplies column-layout
 * options for printing.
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
using System.Collections.Generic;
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
using PrintGenericCheckListUnit;
using MvWorkPaperUnit;
using MvErrorNotationSummaryDocumentUnit;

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
using MvKeyRatioTypesUnit;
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

namespace WeltaTix.Classes
{
    /// <summary>
    /// Implements IReports. GetReport and GetSettings are virtual, so a subclass can add printouts
    /// for its own model types or swap the layout options and still keep the lookup and printing
    /// flow defined here.
    /// </summary>
    public class Reports : IReports
    {
        #region IReports

        /// <summary>
        /// Maps a form model to the printout that renders it by comparing AuditFormMd.GetType()
        /// with each listed model type in turn. The matching branch builds its printout from the
        /// four remaining arguments, passed through unchanged. Because the test is type equality
        /// rather than "is", an object of a class derived from a listed model matches no branch and
        /// gets null. A null AuditFormMd throws NullReferenceException at the first GetType call.
        /// Callers treat a null result as nothing to print.
        /// </summary>
        protected virtual TAuditMvPrintout GetReport(TAuditFormMd AuditFormMd, string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
        {
            // Every branch follows the same pattern: one model type and one printout built with
            // (ReportName, AppStorageUnit, MvFormItemMd, FormAddress). Each model type appears
            // once, and an object has a single runtime type, so at most one branch can match. A
            // new form only needs a new branch, placed anywhere.
            if (AuditFormMd.GetType() == typeof(TMvFundamentalDataModel))
            {
                return new TPrintFundamentalData(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvWorkPaperModel))
            {
                return new TPrintWorkPaper(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvErrorNotationSummaryModel))
            {
                return new TPrintErrorNotationSummary(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvSummaryPlanningModel))
            {
                return new TPrintSummaryPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvRiskAnalysisPlanningModel))
            {
                return new TPrintRiskAnalysisPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvEvalOfInternalControlPlanningModel))
            {
                // This type is recognized but yields null, the same result as an unknown type, so
                // Print and PrintNoPageBreakReportPart do nothing for such a node.
                return  null;
            }
            else if (AuditFormMd.GetType() == typeof(TMvEventsAndObservationsPlanningModel))
            {
                return new TPrintEventsAndObservationsPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvEventsAndObservationsPlanning2Model))
            {
                // TMvEventsAndObservationsPlanning2Model is a separate type from the one above, so
                // it needs its own branch and printout; the exact-type test never lets one stand
                // in for the other.
                return new TPrintEventsAndObservationsPlanning2(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvPreparationMeetingModel))
            {
                return new TPrintPreparationMeeting(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvRelationLetterModel))
            {
                return new TPrintRelationLetter(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvEngagementLetterModel))
            {
                return new TPrintEngagementLetter(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvEvalOfMaterialityAndRiskPlanningModel))
            {
                return new TPrintEvalOfMaterialityAndRiskPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvEvalEmphasisAndMethodPlanningModel))
            {
                return new TPrintEvalEmphasisAndMethodPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvBudgetPlanningModel))
            {
                return new TPrintBudgetPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvInstructionsPlanningModel))
            {
                return new TPrintInstructionsPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvSelectionPlanningModel))
            {
                return new TPrintSelectionPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TGenericCheckListModel))
            {
                // Only objects whose runtime type is exactly TGenericCheckListModel land here. A
                // class derived from it matches only if it has a branch of its own.
                return new TPrintGenericCheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvClosingAuditHeadModel))
            {
                return new TPrintClosingAuditHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvAdministrationCACheckListModel))
            {
                // Each CA checklist model from here through TMvGoingCACheckListModel has a
                // dedicated printout class, one per model, rather than sharing the generic
                // checklist printout above.
                return new TPrintAdministrationCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvBookkeepingCACheckListModel))
            {
                return new TPrintBookkeepingCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvMoneyCACheckListModel))
            {
                return new TPrintMoneyCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvUsingCACheckListModel))
            {
                return new TPrintUsingCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvEventCACheckListModel))
            {
                return new TPrintEventCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvStatementCACheckListModel))
            {
                return new TPrintStatementCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvEvaluationCACheckListModel))
            {
                return new TPrintEvaluationCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvCommunicationCACheckListModel))
            {
                return new TPrintCommunicationCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvRelatedCACheckListModel))
            {
                return new TPrintRelatedCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvServiceCACheckListModel))
            {
                return new TPrintServiceCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvGoingCACheckListModel))
            {
                return new TPrintGoingCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvRoutineDescriptionHeadModel))
            {
                // The routine description head, the routine description and the "consider" part
                // are three distinct model types, each printed by its own class.
                return new TPrintRoutineDescriptionHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvRoutineDescription_Model))
            {
                return new TPrintRoutineDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvRoutineDescriptionConsiderModel))
            {
                return new TPrintRoutineDescriptionConsider(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvDocumentationGuideModel))
            {
                return new TPrintDocumentationGuide(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TSummaryCompanyDescriptionModel))
            {
                // The company description models in this run each get their own printout.
                // TMvMaterialityNumberModel sits in the middle of the run, and since order never
                // affects which branch matches, its position makes no difference.
                return new TPrintSummaryCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
               
            }
            else if (AuditFormMd.GetType() == typeof(TBusinessDescriptionModel))
            {
                return new TPrintBusinessDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TOwnerManagementDescriptionModel))
            {
                return new TPrintOwnerManagementDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TPlainCompanyDescriptionModel))
            {
                return new TPrintPlainCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TBookkeepingPrinciplesCompanyDescriptionModel))
            {
                return new TPrintBookkeepingPrinciplesCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TInformationSystemCompanyDescriptionModel))
            {
                return new TPrintInformationSystemCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
                
            }
            else if (AuditFormMd.GetType() == typeof(TMvMaterialityNumberModel))
            {
                return new TPrintMaterialityNumber(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TItEnvironmentCompanyDescriptionModel))
            {
                return new TPrintItEnvironmentCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TCustomerKnowledgeDescriptionModel))
            {
                return new TPrintCustomerKnowledgeDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TInregularityAndErrorsCompanyDescriptionModel))
            {
                return new TPrintInregularityAndErrorsCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvKeyRatioModel))
            {
                return new TPrintKeyRatio(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvAptaTestModel))
            {
                return new TPrintMvAptaTest(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TAI_SummaryJudgement))
            {
                // The TAI_ types are compared directly as model types, and each one maps to the
                // TPrintAI_ class with the same suffix.
                return new TPrintAI_SummaryJudgement(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TAI_VestedInterest))
            {
                return new TPrintAI_VestedInterest(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TAI_InternalScrutiny))
            {
                return new TPrintAI_InternalScrutiny(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TAI_PartnerStanding))
            {
                return new TPrintAI_PartnerStanding(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TAI_Friendship))
            {
                return new TPrintAI_Friendship(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TAI_Fright))
            {
                return new TPrintAI_Fright(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TAI_SelfInterest))
            {
                return new TPrintAI_SelfInterest(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TAI_Other))
            {
                return new TPrintAI_Other(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvSummaryJudgementListModel))
            {
                // The summary judgement list model is printed by TPrintSummaryJudgement, whose
                // name drops the "List" of its model.
                return new TPrintSummaryJudgement(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvAssignmentEntryModel))
            {
                return new TPrintAssignmentEntry(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvAssessMModel))
            {
                return new TPrintAssessM(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvAccountingNoteModel))
            {
                return new TPrintAccountingNote(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvNoteModel))
            {
                return new TPrintNote(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvCashFlowModel))
            {
                return new TPrintCashFlow(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvKoncernModel))
            {
                return new TPrintKoncern(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvAssessmentHeadModel))
            {
                return new TPrintAssessmentHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvSummaryReviewHeadModel))
            {
                return new TPrintSummaryReviewHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvSummaryReviewOneModel))
            {
                // Both TMvSummaryReviewOneModel and TMvSummaryReviewModel, handled in the next
                // branch, produce a TPrintSummaryReviewOneDoc, so two model types share one
                // printout class.
                return new TPrintSummaryReviewOneDoc(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvSummaryReviewModel))
            {
                return new TPrintSummaryReviewOneDoc(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvFollowUpCheckListModel))
            {
                return new TPrintFollowUP(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvDiagram_Analysis_Model))
            {
                // The diagram analysis model and its head model are separate types with separate
                // printouts, following the same head/body split as the routine description and
                // review accounts forms.
                return new TPrintDiagram_Analysis(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvDiagram_AnalysisHead_Model))
            {
                return new TPrintDiagram_AnalysisHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvKeyRatioSummaryReviewModel))
            {
                return new TPrintKeyRatioSummaryReview(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvFirstEACheckListModel))
            {
                // TMvFirstEACheckListModel is printed by TPrintEvaluationOfAchievedAudit, a class
                // named after the form rather than after the model type.
                return new TPrintEvaluationOfAchievedAudit(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvIncommingBalanceModel))
            {
                return new TPrintIncommingBalance(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if( AuditFormMd.GetType()== typeof(TMvReviewAccountsHeadModel))
            {
                // The review accounts head and TMvReviewAccountsMModel, a few branches further
                // down, are separate types with separate printouts.
                return new TPrintReviewAccountsHead(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvStartPlanningHeadModel))
            {
                return new TPrintStartPlanningHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvReviewAccountsMModel))
            {
                return new TPrintReviewAccounts(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvAnalysisHeadModel))
            {
                return new TPrintAnalysisHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvOtherInformationTopModel))
            {
                return new TPrintOtherInformationTop(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvAssesmTopModel))
            {
                return new TPrintAssesmTop(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if (AuditFormMd.GetType() == typeof(TMvGeneralActionsTopModel))
            {
                return new TPrintGeneralActionsTop(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
            else if(AuditFormMd.GetType() == typeof(TMvUnderstandingTheClientModel))
            {
                // The last four branches follow the same pattern as all the others; their
                // different indentation does not change the if/else chain.
                return new TPrintUnderstandingTheClient(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
            }
            else if(AuditFormMd.GetType() == typeof(TMvReevaluationPlanningModel))
            {
                return new TPrintReevaluationPlanning(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
            }
                else if(AuditFormMd.GetType() == typeof(TMvRelatedPartiesModel))
            {
                return new TPrintRelatedParties(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
            }
                else if(AuditFormMd.GetType() == typeof(TMvPlanningMemoModel))
            {
                return new TPrintPlanningMemo(ReportName,AppStorageUnit,MvFormItemMd,FormAddress);
            }
            else
            {
                // Any other type, including a class derived from a listed model, yields null.
                // GetReportFromTreeNode returns that value unchanged.
                return null;
            }
        }

        /// <summary>
        /// Resolves a tree node to its printout. The node's address from GetMvAddress is the key
        /// into the storage unit's ModelManager, and the model stored there is what GetReport
        /// dispatches on. The node's Caption becomes the report name. Returns null when nothing can
        /// be printed, and shows an error first if the node's model does not exist yet.
        /// </summary>
        protected TAuditMvPrintout GetReportFromTreeNode(TMvFormItemMd MvFormItemMd)
        {
            // The address both locates the form model in the ModelManager and travels into the
            // printout as FormAddress.
            var FormAddress = MvFormItemMd.GetMvAddress();
            // The storage unit is reached from the node and cast with "as", so the variable holds
            // null when the node's storage is not a TAuditStorageUnit.
            var AppStorageUnit = TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd) as TAuditStorageUnit;

            // A node whose model has not been created has no entry at its address, so the node
            // cannot be printed until its page has been opened.
            if (AppStorageUnit.ModelManager.GetModelWithAddress(FormAddress) == null)
            {
                // Shows error 6785, with the node's Caption substituted for %0:S in the message,
                // before giving up on this node.
                TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 6785, Borland.Vcl.Units.SysUtils.Format("\"%0:S\" existerar inte. Du måste gå in på sidan för att aktivera den.", new [] {MvFormItemMd.Caption}), "", "");
                return null;
            }
            if (AppStorageUnit != null)
            {
                // The model at the node's address is cast to TAuditFormMd, the type GetReport's
                // branches are written against, and the node's Caption and address go along with
                // it.
                var AuditFormMd = AppStorageUnit.ModelManager.GetModelWithAddress(MvFormItemMd.GetMvAddress()) as TAuditFormMd;
                return GetReport(AuditFormMd, MvFormItemMd.Caption, AppStorageUnit, MvFormItemMd, MvFormItemMd.GetMvAddress());
            }
            return null;
        }

        /// <summary>
        /// Prints one placeholder report per file attached to the report. Each placeholder is a
        /// TDummyExternalPdfReport whose outline path is the report's own path plus the
        /// attachment's Caption, which puts each entry one level below the report. Nothing is
        /// printed when GetAttachedFiles returns null or an empty collection.
        /// </summary>
        private void AddAttachments_AsDummyExternalPdfReport(TReportGeneratorManager reportGeneratorManager, TRendableReport report)
        {
            var attachments = report.GetAttachedFiles();
            if (attachments != null)
            {
                foreach (IAttachment attachment in attachments)
                {
                    // Each placeholder gets its own new TDataProvider; none is shared between
                    // attachments or with the main report.
                    var dataProvider = new TDataProvider();
                    // Copying OutlinePath into a new list keeps the Add below from touching the
                    // report's own path, so every attachment starts from the unchanged path.
                    // Example: report path [A, B] with attachments X and Y gives [A, B, X] and [A,
                    // B, Y], not [A, B, X, Y].
                    var outlinePath = new List<string>(report.OutlinePath);
                    outlinePath.Add(attachment.Caption);
                    var dummy = new TDummyExternalPdfReport(reportGeneratorManager, dataProvider, outlinePath, "");
                    // The attachment's FilePath is the only attachment-specific value given to the
                    // placeholder; the other two arguments are the same for every attachment.
                    dummy.SetDummyForExternalPdf("", 1, attachment.FilePath);
                    // Each placeholder is printed exactly once, however many copies of the main
                    // report were printed.
                    reportGeneratorManager.Print(dummy, null);
                }
            }
        }

        /// <summary>
        /// Previews or prints the report for a tree node. With rbDefault it opens a single preview
        /// and ignores NoOfPrintOuts. Any other behaviour prints NoOfPrintOuts copies, so a count
        /// of 0 or less prints nothing and adds no attachments. Nothing happens when the node has
        /// no printout.
        /// </summary>
        public void Print(TMvFormItemMd MvFormItemMd, TReportBehaviour ReportBehaviour, int NoOfPrintOuts)
        {
            var Report = GetReportFromTreeNode(MvFormItemMd);  
            if (Report != null)
            {
                var AppStorageUnit = TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd) as TAuditStorageUnit;
                // The manager comes from GetInstance(null). Its Exporting flag and ExportingMethod
                // are read after printing, so the export mode is whatever the manager is already
                // set to; this method does not set it.
                var ReportGeneratorManager = TReportGeneratorManager.GetInstance(null);

                if (ReportBehaviour == TReportBehaviour.rbDefault)
                    ReportGeneratorManager.Preview(Report);
                else
                {
                    // Example: NoOfPrintOuts = 3 calls Print three times with the same Report
                    // object, and attachments are added once after the loop, not once per copy.
                    for (int I = 0; I < NoOfPrintOuts; I++)
                        ReportGeneratorManager.Print(Report, null);

                    // Attachments are added only while exporting, only when the export method is a
                    // TPdfGenerator, and only when its settings ask for attachments as hyperlinks.
                    // Any other combination prints the report alone.
                    if (ReportGeneratorManager.Exporting)
                    {
                        if (ReportGeneratorManager.ExportingMethod is TPdfGenerator)
                        {
                            // The "is" test above guarantees this "as" cast yields a non-null
                            // TPdfGenerator.
                            var pdfGenerator = ReportGeneratorManager.ExportingMethod as TPdfGenerator;

                            if (pdfGenerator.ExportSettings.AttachmentOptions == TAttachmentOptions.Hyperlinks)
                                AddAttachments_AsDummyExternalPdfReport(ReportGeneratorManager, Report);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Previews or prints a word-processor document wrapped in a TWpReport, with the same
        /// rbDefault and NoOfPrintOuts rules as the tree-node overload. It does no model lookup and
        /// never adds attachments, even during a PDF export.
        /// </summary>
        public void Print(TBaseAppStorageUnit AppStorageUnit, TWordProcessorModel WpModel, TReportBehaviour ReportBehaviour, int NoOfPrintOuts)
        {
            var Report = new TWpReport(AppStorageUnit, WpModel);
            if (Report != null)
            {
                var ReportGeneratorManager = TReportGeneratorManager.GetInstance(null);

                if (ReportBehaviour == TReportBehaviour.rbDefault)
                    ReportGeneratorManager.Preview(Report);
                else
                {
                    for (int I = 0; I < NoOfPrintOuts; I++)
                        ReportGeneratorManager.Print(Report, null);
                }
            }
        }

        /// <summary>
        /// Builds a new printout for MvFormItemMd and calls its PrintNoPageBreakReportPart with the
        /// node and the caller's Report. The lookup runs before Report is checked, so a missing
        /// model still shows its error even when Report is null. Nothing is printed when either
        /// printout is null.
        /// </summary>
        public void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            var  ReportNew = GetReportFromTreeNode(MvFormItemMd);
            if (Report != null && ReportNew != null)
            {
                var AppStorageUnit = TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd) as TAuditStorageUnit;
                ReportNew.PrintNoPageBreakReportPart(MvFormItemMd, Report);
            }
        }

        /// <summary>
        /// Builds layout options for a form type. Five column-width and adjustment-text flags are
        /// always set, and UseGlobalUnitLayout is added when the type's simple Name is
        /// "TPrintReportGenerator". A new settings object is returned on each call.
        /// </summary>
        public virtual IAuditPrintSettings GetSettings(Type AuditFormMdType)
        {
            var Settings = new TAuditPrintSettings();

            // Options is a flags value. The branch below adds to it with | instead of replacing
            // it, so these five flags are always kept.
            Settings.Options = TAuditPrintOptions.IncyColumnWidth2cm | TAuditPrintOptions.DraftColumnWidth7cm | TAuditPrintOptions.AdjustmentTextColumnWidth | TAuditPrintOptions.IncyDirectionColumnWidth | TAuditPrintOptions.INAdjustmentTextColumnWidth;

            // Type.Name has no namespace, so a class named TPrintReportGenerator in any namespace
            // matches. A null AuditFormMdType throws NullReferenceException here.
            if (AuditFormMdType.Name == "TPrintReportGenerator")
                Settings.Options = Settings.Options | TAuditPrintOptions.UseGlobalUnitLayout;

            return Settings;
        }

        #endregion IReports
    }
}
