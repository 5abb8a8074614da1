/*
 * Finds the printout class that renders a given form model and then previews or prints the report
 * built from it. GetReportType(TAuditFormMd) compares the model's exact class against a fixed
 * chain of metaclasses. Its TMvFormItemMd overload first looks up the model stored at the item's
 * address and shows an error when there is none. GetReport turns the matched type into a report
 * object, and Print hands that report to the shared TReportGeneratorManager for a preview or for
 * repeated printing. GetSettings builds the default print options, and TReportsSve adds one more
 * model to the mapping and returns the options without any class-name check.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;

using ReportGeneratorManagerUnit;
using MvNavigationTreeUnit;
using AuditPrint;
using AuditFormMdUnit;
using MvWorkPaperUnit;
using BaseAppStorageUnit;
using AuditStorageUnit;
using MvUtilsUnit;
using CYVEVIAMessagesUnit;
using MvFundamentalDataUnit;
using MvErrorNotationSummaryDocumentUnit;
using MvSummaryReviewUnit;
using MvDiagram_AnalysisUnit;
using MvIncommingBalanceUnit;
using MvReviewAccountsUnit;
using MvStartPlanningHeadUnit;
using MvPlanningUnit;
using MvFollowUpCheckListUnit;
using MvDescriptionListUnit;
using MvAssessmentUnit;
using MvKeyRatioSummaryReviewUnit;
using MvKeyRatioTypesUnit;
using MvAssignmentEntryUnit;
using MvAptaTestUnit;
using MvCompanyDescriptionUnit;
using PrintCompanyDescriptionUnit;
using MvDocumentationGuideUnit;
using MvRoutineDescriptionUnit;
using MvClosingAuditCheckListUnit;
using GenericCheckListDocumentUnit;
using MvEvaluationOfAchievedAuditCheckListUnit;
using MvSummaryJudgeMentListUnit;
using PrintFundamentalDataUnit;
using RePrintWorkPaperUnit;
using PrintErrorNotationSummaryUnit;
using PrintPlanningUnit;
using PrintGenericCheckListUnit;
using PrintClosingAuditCheckListUnit;
using PrintRoutineDescriptionUnit;
using PrintDocumentationGuideUnit;
using PrintMvAptaTestUnit;
using PrintDescriptionListUnit;
using PrintSummaryJudgement;
using PrintAssignmentEntryUnit;
using PrintAssessmentUnit;
using PrintSummaryReviewUnit;
using PrintFollowUpUnit;
using PrintDiagram_AnalysisUnit;
using PrintKeyRatioSummaryReviewUnit;
using PrintEvaluationOfAchievedAuditUnit;
using PrintIncommingBalanceUnit;
using PrintReviewAccountsUnit;
using PrintStartPlanningHeadUnit;

namespace AuditPrint_FormToReport {
using TObjectHelper = Borland.Delphi.TObjectHelper;

public partial class TReports {
    /// <summary>
    /// Matching uses System.Object.Equals on ClassType, which is exact class identity. A subclass
    /// of a listed model matches only if it has its own branch, and the first matching branch wins.
    /// A model with no branch gets null. TMvEvalOfInternalControlPlanningModel has a branch but
    /// also gets null. In both null cases GetReport and PrintNoPageBreakReportPart do nothing. This
    /// method is virtual, so derived classes extend the map by checking their own models and then
    /// falling back here, as TReportsSve does.
    /// </summary>
    protected internal virtual TAuditMvPrintout.gm GetReportType(TAuditFormMd AuditFormMd) {
        TAuditMvPrintout.gm Result = default(TAuditMvPrintout.gm);
        // Null stays the answer when no branch below matches.
        Result = null;
        if (System.Object.Equals(AuditFormMd.ClassType(), TMvFundamentalDataModel.Meta.Instance))
        {
            Result = TPrintFundamentalData.TClassRef.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvWorkPaperModel.hz.brn))
        {
            Result = TPrintWorkPaper.ut.bzw;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvErrorNotationSummaryModel.Metaclass.Instance))
        {
            Result = TPrintErrorNotationSummary.uu.bzx;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryPlanningModel.Metaclass.Instance))
        {
            Result = TPrintSummaryPlanning.Meta.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRiskAnalysisPlanningModel.Meta.Instance))
        {
            Result = TPrintRiskAnalysisPlanning.Meta.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEvalOfInternalControlPlanningModel.Meta.Instance))
        {
            // This model is matched but given no printout, so callers handle it like an unlisted
            // model.
            Result = null;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEventsAndObservationsPlanningModel.Metaclass.Instance))
        {
            Result = TPrintEventsAndObservationsPlanning.Meta.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEventsAndObservationsPlanning2Model.Metaclass.Instance))
        {
            Result = TPrintEventsAndObservationsPlanning2.Meta.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvPreparationMeetingModel.Metaclass.Instance))
        {
            Result = TPrintPreparationMeeting.Meta.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRelationLetterModel.Metaclass.Instance))
        {
            Result = TPrintRelationLetter.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEngagementLetterModel.Metaclass.Instance))
        {
            Result = TPrintEngagementLetter.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEvalOfMaterialityAndRiskPlanningModel.rz.cbf))
        {
            Result = TPrintEvalOfMaterialityAndRiskPlanning.pe.bre;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEvalEmphasisAndMethodPlanningModel.pf.brf))
        {
            Result = TPrintEvalEmphasisAndMethodPlanning.ve.cah;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvBudgetPlanningModel.Metaclass.Instance))
        {
            Result = TPrintBudgetPlanning.bqy;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvInstructionsPlanningModel.MetaTMvInstructionsPlanningModel.Instance))
        {
            Result = TPrintInstructionsPlanning.bqz;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSelectionPlanningModel.MetaTMvSelectionPlanningModel.Instance))
        {
            Result = TPrintSelectionPlanning.bra;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TGenericCheckListModel.Metaclass.Instance))
        {
            Result = TPrintGenericCheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvClosingAuditHeadModel.Metaclass.Instance))
        {
            Result = TPrintClosingAuditHead.PrintClosingAuditHeadClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAdministrationCACheckListModel.MvAdministrationCACheckListModelClassInstance))
        {
            Result = TPrintAdministrationCACheckList.PrintAdministrationCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvBookkeepingCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintBookkeepingCACheckList.PrintBookkeepingCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvMoneyCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintMoneyCACheckList.PrintMoneyCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvUsingCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintUsingCACheckList.PrintUsingCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEventCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintEventCACheckList.PrintEventCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvStatementCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintStatementCACheckList.PrintStatementCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEvaluationCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintEvaluationCACheckList.PrintEvaluationCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvCommunicationCACheckListModel.MvCommunicationCACheckListModelClassInstance))
        {
            Result = TPrintCommunicationCACheckList.PrintCommunicationCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRelatedCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintRelatedCACheckList.PrintRelatedCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvServiceCACheckListModel.bsk))
        {
            Result = TPrintServiceCACheckList.PrintServiceCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvGoingCACheckListModel.bsm))
        {
            Result = TPrintGoingCACheckList.PrintGoingCACheckListClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRoutineDescriptionHeadModel.bso))
        {
            Result = TPrintRoutineDescriptionHead.PrintRoutineDescriptionHeadClassInstance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRoutineDescription_Model.jj.bst))
        {
            Result = TPrintRoutineDescription.qr.bsr;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRoutineDescriptionConsiderModel.Meta.Instance))
        {
            Result = TPrintRoutineDescriptionConsider.bss;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvDocumentationGuideModel.hy.brm))
        {
            Result = TPrintDocumentationGuide.DocumentationGuideMeta.bst;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TSummaryCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintSummaryCompanyDescription.bsu;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TBusinessDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintBusinessDescription.bsw;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TOwnerManagementDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintOwnerManagementDescription.bsx;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TPlainCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintPlainCompanyDescription.bsy;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TBookkeepingPrinciplesCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintBookkeepingPrinciplesCompanyDescription.bsz;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TInformationSystemCompanyDescriptionModel.MetaTInformationSystemCompanyDescriptionModel.Instance))
        {
            Result = TPrintInformationSystemCompanyDescription.bta;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvMaterialityNumberModel.Metaclass.Instance))
        {
            Result = TPrintMaterialityNumber.btb;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TItEnvironmentCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintItEnvironmentCompanyDescription.btc;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TInregularityAndErrorsCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintInregularityAndErrorsCompanyDescription.btd;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvKeyRatioModel.Metaclass.Instance))
        {
            Result = TPrintKeyRatio.MetaClass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAptaTestModel.MetaClass.Instance))
        {
            Result = TPrintMvAptaTest.MetaClass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_SummaryJudgement.MetaClass.Instance))
        {
            Result = TPrintAI_SummaryJudgement.MetaClass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_VestedInterest.MetaClass.Instance))
        {
            Result = TPrintAI_VestedInterest.MetaClass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_InternalScrutiny.MetaClass.Instance))
        {
            Result = TPrintAI_InternalScrutiny.btn;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_PartnerStanding.ro.bto))
        {
            Result = TPrintAI_PartnerStanding.btp;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_Friendship.rq.btq))
        {
            Result = TPrintAI_Friendship.btr;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_Fright.rs.bts))
        {
            Result = TPrintAI_Fright.btt;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_SelfInterest.ru.btu))
        {
            Result = TPrintAI_SelfInterest.btv;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_Other.rw.btw))
        {
            Result = TPrintAI_Other.btx;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryJudgementListModel.bty))
        {
            Result = TPrintSummaryJudgement.bua;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAssignmentEntryModel.Metaclass.Instance))
        {
            Result = TPrintAssignmentEntry.zy.cje;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAssessMModel.Metaclass.Instance))
        {
            Result = TPrintAssessM.sc.buc;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAccountingNoteModel.se.bue))
        {
            Result = TPrintAccountingNote.sf.buf;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvNoteModel.sg.bug))
        {
            Result = TPrintNote.sh.buh;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvCashFlowModel.si.bui))
        {
            Result = TPrintCashFlow.sj.buj;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvKoncernModel.sk.buk))
        {
            Result = TPrintKoncern.sl.bul;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAssessmentHeadModel.Metaclass.Instance))
        {
            Result = TPrintAssessmentHead.sm.bum;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryReviewHeadModel.Metaclass.Instance))
        {
            Result = TPrintSummaryReviewHead.sn.bun;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryReviewOneModel.Metaclass.Instance))
        {
            Result = TPrintSummaryReviewOneDoc.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryReviewModel.Meta.Instance))
        {
            // Both summary review models, TMvSummaryReviewOneModel and TMvSummaryReviewModel,
            // render through TPrintSummaryReviewOneDoc.
            Result = TPrintSummaryReviewOneDoc.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvFollowUpCheckListModel.Metaclass.Instance))
        {
            Result = TPrintFollowUP.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvDiagram_Analysis_Model.Metaclass.Instance))
        {
            Result = TPrintDiagram_Analysis.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvDiagram_AnalysisHead_Model.Metaclass.Instance))
        {
            Result = TPrintDiagram_AnalysisHead.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvKeyRatioSummaryReviewModel.Metaclass.Instance))
        {
            Result = TPrintKeyRatioSummaryReview.bvb;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvFirstEACheckListModel.Metaclass.Instance))
        {
            Result = TPrintEvaluationOfAchievedAudit.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvIncommingBalanceModel.Metaclass.Instance))
        {
            Result = TPrintIncommingBalance.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvReviewAccountsHeadModel.Metaclass.Instance))
        {
            Result = TPrintReviewAccountsHead.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvStartPlanningHeadModel.Metaclass.Instance))
        {
            Result = TPrintStartPlanningHead.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvReviewAccountsMModel.Metaclass.Instance))
        {
            Result = TPrintReviewAccounts.Metaclass.Instance;
        };
        return Result;
    }
    
    /// <summary>
    /// Resolves the item to its stored model first. The item's address is looked up in the model
    /// manager of the storage unit that belongs to the item, and only a model found there goes on
    /// to the class-based overload. When nothing is stored at that address, an error message naming
    /// the item's caption is shown and null is returned, so the caller has nothing to print. This
    /// overload is not virtual; a subclass changes its result only through the virtual overload it
    /// calls.
    /// </summary>
    protected internal TAuditMvPrintout.gm GetReportType(TMvFormItemMd MvFormItemMd) {
        TAuditStorageUnit AppStorageUnit = default(TAuditStorageUnit);
        TAuditMvPrintout.gm Result = default(TAuditMvPrintout.gm);
        TAuditFormMd AuditFormMd = default(TAuditFormMd);
        System.String FAddress = default(System.String);
        // Null until a stored model is found and mapped.
        Result = null;
        FAddress = MvFormItemMd.GetMvAddress();
        // The storage unit is cast to TAuditStorageUnit because its ModelManager is what holds the
        // models by address.
        AppStorageUnit = (TAuditStorageUnit) TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
        if ((AppStorageUnit.ModelManager.GetModelWithAddress(FAddress) == null))
        {
            // The message, with %0:S filled from the item's caption, tells the user that the page
            // does not exist yet and must be opened to activate it.
            TMEPMessages.ErrMsg(TErrMsgKind.emsgError, 6785, Borland.Vcl.Units.SysUtils.Format("\"%0:S\" eksistere ikke. Du må gå ind på siden for at aktivere den.", new object[] {MvFormItemMd.Caption}), "", "");
        }
        else if ((AppStorageUnit != null))
        {
            // The stored model is cast to TAuditFormMd, the type the class-based overload takes; a
            // model of another type would make this cast throw InvalidCastException.
            AuditFormMd = (TAuditFormMd) AppStorageUnit.ModelManager.GetModelWithAddress(MvFormItemMd.GetMvAddress());
            // This is a virtual call, so an override such as the one in TReportsSve decides the
            // mapping here too.
            Result = GetReportType(AuditFormMd);
        };
        return Result;
    }

    /// <summary>
    /// Builds the report object for an item. GetReportType finds the printout type. That type's
    /// creation call then receives the item's caption as the node name, the storage unit, the item
    /// itself and its address. The result is kept only if it is a TAuditMvPrintout. Print treats a
    /// null result, from a missing model, an unmapped class or a failed cast, as nothing to print.
    /// </summary>
    protected internal virtual ReportTypesUnit.IRendableReportData GetReport(TMvFormItemMd MvFormItemMd) {
        TAuditMvPrintout.gm ReportType = default(TAuditMvPrintout.gm);
        TAuditStorageUnit AppStorageUnit = default(TAuditStorageUnit);
        TAuditFormMd AuditFormMd = default(TAuditFormMd);
        System.String FNodeName = default(System.String);
        System.String FAddress = default(System.String);
        ReportTypesUnit.IRendableReportData Result = default(ReportTypesUnit.IRendableReportData);
        Result = null;
        // Any error message for a missing model is already shown inside this call, so a null
        // result needs no further message here.
        ReportType = GetReportType(MvFormItemMd);
        if ((ReportType != null))
        {
            AppStorageUnit = (TAuditStorageUnit) TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
            FNodeName = MvFormItemMd.Caption;
            FAddress = MvFormItemMd.GetMvAddress();
            AuditFormMd = (TAuditFormMd) AppStorageUnit.ModelManager.GetModelWithAddress(MvFormItemMd.GetMvAddress());
            // The as cast turns an object of any other type into null rather than throwing.
            Result =
              ReportType.__n44d8890f883820620ec58307(FNodeName, AppStorageUnit, MvFormItemMd, FAddress) as TAuditMvPrintout;
        };
        return Result;
    }

    public TReports() {
    }
    
    /// <summary>
    /// Shows or prints the item's report through the shared TReportGeneratorManager instance.
    /// rbPreview opens one preview and ignores NoOfPrintOuts; every other behaviour prints once per
    /// copy. For example, NoOfPrintOuts 3 runs PrintIndex 0, 1 and 2, giving three print calls with
    /// the same report object. A count of 0 or less prints nothing. A null report skips both paths
    /// without any message.
    /// </summary>
    public void Print(TMvFormItemMd MvFormItemMd, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, System.Int32 NoOfPrintOuts) {
        ReportTypesUnit.IRendableReportData Report = default(ReportTypesUnit.IRendableReportData);
        System.Int32 PrintIndex = default(System.Int32);
        Report = GetReport(MvFormItemMd);
        if ((Report != null))
        {
            // Only rbPreview takes the preview branch; every other TReportBehaviour value prints.
            if ((ReportBehaviour == CyveviaSystemTypes.TReportBehaviour.rbPreview))
            {
                TReportGeneratorManager.GetInstance().Preview(Report);
            }
            else
            {
                // The bound is NoOfPrintOuts - 1 with <=, so the loop runs exactly NoOfPrintOuts
                // times for a positive count.
                for (PrintIndex = 0; PrintIndex <= NoOfPrintOuts - 1; PrintIndex++) {
                    TReportGeneratorManager.GetInstance().Print(Report, null);
                };
            };
        };
    }

    /// <summary>
    /// Uses the same preview-or-print flow as the item overload, but the report is a TWpReport
    /// built directly from the storage unit and the word processor model. No form-to-printout
    /// mapping is involved, and a new report object is created on every call.
    /// </summary>
    public void Print(TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, System.Int32 NoOfPrintOuts) {
        ReportTypesUnit.IRendableReportData Report = default(ReportTypesUnit.IRendableReportData);
        System.Int32 PrintIndex = default(System.Int32);
        Report = new WpReportUnit.TWpReport(AppStorageUnit, WpModel);
        if ((Report != null))
        {
            if ((ReportBehaviour == CyveviaSystemTypes.TReportBehaviour.rbPreview))
            {
                TReportGeneratorManager.GetInstance().Preview(Report);
            }
            else
            {
                for (PrintIndex = 0; PrintIndex <= NoOfPrintOuts - 1; PrintIndex++) {
                    TReportGeneratorManager.GetInstance().Print(Report, null);
                };
            };
        };
    }

    /// <summary>
    /// Adds an item's part to a report the caller already holds instead of creating a new one. The
    /// printout type is resolved from the item, and its PrintNoPageBreakReportPart receives the
    /// item and that report. When no type is found, for a missing or unmapped model, the report is
    /// left untouched.
    /// </summary>
    public void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report) {
        TAuditMvPrintout.gm ReportType = default(TAuditMvPrintout.gm);
        TAuditStorageUnit AppStorageUnit = default(TAuditStorageUnit);
        ReportType = GetReportType(MvFormItemMd);
        if ((ReportType != null))
        {
            AppStorageUnit = (TAuditStorageUnit) TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
            ReportType.PrintNoPageBreakReportPart(MvFormItemMd, Report);
        };
    }

    /// <summary>
    /// Returns a new TAuditPrintSettings on every call, starting from a fixed set of seven print
    /// options. When comparing the printout class's name with "TPrintReportGenerator" gives 0, bit
    /// 0x40 of the options is cleared; every other printout class keeps the full set. The method is
    /// virtual, and TReportsSve replaces it.
    /// </summary>
    public virtual IAuditPrintSettings GetSettings(TAuditPrintout.Meta AnyAuditPrintout) {
        IAuditPrintSettings Result = new TAuditPrintSettings();
        Result.Options = TAuditPrintOptions.apoPrintHelpAtTop | TAuditPrintOptions.apoPrintHeader | TAuditPrintOptions.apoPrintFooter | TAuditPrintOptions.apoPrintAttachmentList | TAuditPrintOptions.apoPrintEmptyAttachmentList | TAuditPrintOptions.apoPrintEmptyHeadlines | TAuditPrintOptions.apoPrintApprovedAndSignature;
        // The test is on the class name, so a class derived from that printout, which has its own
        // name, does not take this branch.
        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Delphi.TObjectHelper.ClassName(AnyAuditPrintout), "TPrintReportGenerator") == 0))
        {
            // Options is narrowed to a byte and masked with ~0x40. This clears only that bit and
            // keeps all the others; for example, a byte value of 0x7F becomes 0x3F, and a value
            // without 0x40 is unchanged.
            Result.Options = ((TAuditPrintOptions) (((System.Byte) (Result.Options)) & ~(0x40)));
        };
        return Result;
    }

    /// <summary>
    /// Both steps are virtual, so overrides of the mapping and of the settings apply. For a model
    /// with no mapping, null is passed on as the printout type.
    /// </summary>
    public IAuditPrintSettings GetSettings(TAuditFormMd AuditFormMd) => GetSettings(GetReportType(AuditFormMd));
    
    /// <summary>
    /// Free and the class-information members below forward to TObjectHelper, passing this instance
    /// or the metaclass given as Self.
    /// </summary>
    public void Free() => TObjectHelper.Free(this);

    public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() => TObjectHelper.ClassType(this);

    /// <summary>
    /// Each static member casts the TReports metaclass Self to the common metaclass type that
    /// TObjectHelper expects before delegating.
    /// </summary>
    public static string ClassName(TReports.Meta Self) => TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b) Self);

    public static bool ClassNameIs(TReports.Meta Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b) Self, Name);

    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TReports.Meta Self) => TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b) Self);

    public static System.Type ClassInfo(TReports.Meta Self) => TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b) Self);

    public static bool InheritsFrom(TReports.Meta Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass) => TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b) Self, AClass);

    public static System.Reflection.MemberInfo MethodAddress(TReports.Meta Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b) Self, AName);

    public static string MethodName(TReports.Meta Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b) Self, ACode);

    public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);

    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
}
} // package AuditPrint_FormToReport

namespace AuditPrint_FormToReportSveUnit {
public partial class TReportsSve : AuditPrint_FormToReport.TReports {
    /// <summary>
    /// Checks TMvAuditReportSveModel before the base chain, so that model gets
    /// TPrintAuditReportSettingsSve; every other model falls through to the base mapping unchanged.
    /// Because this exact-class check runs first, it would take precedence even if the base chain
    /// listed the same class.
    /// </summary>
    protected internal override TAuditMvPrintout.gm GetReportType(TAuditFormMd AuditFormMd) {
        if (System.Object.Equals(AuditFormMd.ClassType(), AuditReportSveDocumentUnit.TMvAuditReportSveModel.MetaTMvAuditReportSveModel.Instance))
        {
            return PrintAuditReportSettingsSveUnit.TPrintAuditReportSettingsSve.Meta.Instance;
        };
        return base.GetReportType(AuditFormMd);
    }

    /// <summary>
    /// Builds the same seven options as the base method but skips the "TPrintReportGenerator" name
    /// check, so no printout has bit 0x40 cleared. The argument is not read, and a new settings
    /// object is returned on each call.
    /// </summary>
    public override IAuditPrintSettings GetSettings(TAuditPrintout.Meta AnyAuditPrintout) {
        IAuditPrintSettings Result = new TAuditPrintSettings();
        Result.Options = TAuditPrintOptions.apoPrintHelpAtTop | TAuditPrintOptions.apoPrintHeader | TAuditPrintOptions.apoPrintFooter | TAuditPrintOptions.apoPrintAttachmentList | TAuditPrintOptions.apoPrintEmptyAttachmentList | TAuditPrintOptions.apoPrintEmptyHeadlines | TAuditPrintOptions.apoPrintApprovedAndSignature;
        return Result;
    }
    
    public TReportsSve() {
    }
}
} // package AuditPrint_FormToReportSveUnit
