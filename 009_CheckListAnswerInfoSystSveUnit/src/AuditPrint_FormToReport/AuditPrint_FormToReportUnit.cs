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
    /// Maps a form model to the printout class that renders it, by exact class match: a subclass of
    /// a listed model does not match its parent's entry and falls through to null. Null means no
    /// report exists for the form, and callers skip printing.
    /// </summary>
    protected internal virtual TAuditMvPrintout.Metaclass GetReportType(TAuditFormMd AuditFormMd) {
        TAuditMvPrintout.Metaclass Result = default(TAuditMvPrintout.Metaclass);
        Result = null;
        // The chain is tested top to bottom and the first match wins, so a new model only needs
        // one more branch; its position matters only if the same class were listed twice.
        if (System.Object.Equals(AuditFormMd.ClassType(), TMvFundamentalDataModel.Metaclass.Instance))
        {
            Result = TPrintFundamentalData.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvWorkPaperModel.Metaclass.Instance))
        {
            Result = TPrintWorkPaper.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvErrorNotationSummaryModel.Metaclass.Instance))
        {
            Result = TPrintErrorNotationSummary.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryPlanningModel.Metaclass.Instance))
        {
            Result = TPrintSummaryPlanning.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRiskAnalysisPlanningModel.Metaclass.Instance))
        {
            Result = TPrintRiskAnalysisPlanning.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEvalOfInternalControlPlanningModel.Metaclass.Instance))
        {
            // This model is matched on purpose yet yields null, so it gets no report even though
            // it is recognised; removing the branch gives the same result.
            Result = null;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEventsAndObservationsPlanningModel.Metaclass.Instance))
        {
            Result = TPrintEventsAndObservationsPlanning.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEventsAndObservationsPlanning2Model.Metaclass.Instance))
        {
            Result = TPrintEventsAndObservationsPlanning2.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvPreparationMeetingModel.Metaclass.Instance))
        {
            Result = TPrintPreparationMeeting.Metaclass.Instance;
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
            Result = TPrintEvalOfMaterialityAndRiskPlanning.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEvalEmphasisAndMethodPlanningModel.Metaclass.Instance))
        {
            Result = TPrintEvalEmphasisAndMethodPlanning.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvBudgetPlanningModel.Metaclass.Instance))
        {
            Result = TPrintBudgetPlanning.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvInstructionsPlanningModel.Metaclass.Instance))
        {
            Result = TPrintInstructionsPlanning.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSelectionPlanningModel.Metaclass.Instance))
        {
            Result = TPrintSelectionPlanning.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TGenericCheckListModel.Metaclass.Instance))
        {
            Result = TPrintGenericCheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvClosingAuditHeadModel.Metaclass.Instance))
        {
            Result = TPrintClosingAuditHead.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAdministrationCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintAdministrationCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvBookkeepingCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintBookkeepingCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvMoneyCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintMoneyCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvUsingCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintUsingCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEventCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintEventCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvStatementCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintStatementCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvEvaluationCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintEvaluationCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvCommunicationCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintCommunicationCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRelatedCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintRelatedCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvServiceCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintServiceCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvGoingCACheckListModel.Metaclass.Instance))
        {
            Result = TPrintGoingCACheckList.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRoutineDescriptionHeadModel.Metaclass.Instance))
        {
            Result = TPrintRoutineDescriptionHead.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRoutineDescription_Model.Metaclass.Instance))
        {
            Result = TPrintRoutineDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvRoutineDescriptionConsiderModel.Metaclass.Instance))
        {
            Result = TPrintRoutineDescriptionConsider.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvDocumentationGuideModel.Metaclass.Instance))
        {
            Result = TPrintDocumentationGuide.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TSummaryCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintSummaryCompanyDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TBusinessDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintBusinessDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TOwnerManagementDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintOwnerManagementDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TPlainCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintPlainCompanyDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TBookkeepingPrinciplesCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintBookkeepingPrinciplesCompanyDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TInformationSystemCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintInformationSystemCompanyDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvMaterialityNumberModel.Metaclass.Instance))
        {
            Result = TPrintMaterialityNumber.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TItEnvironmentCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintItEnvironmentCompanyDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TInregularityAndErrorsCompanyDescriptionModel.Metaclass.Instance))
        {
            Result = TPrintInregularityAndErrorsCompanyDescription.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvKeyRatioModel.Metaclass.Instance))
        {
            Result = TPrintKeyRatio.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAptaTestModel.Metaclass.Instance))
        {
            Result = TPrintMvAptaTest.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_SummaryJudgement.Metaclass.Instance))
        {
            Result = TPrintAI_SummaryJudgement.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_VestedInterest.Metaclass.Instance))
        {
            Result = TPrintAI_VestedInterest.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_InternalScrutiny.Metaclass.Instance))
        {
            Result = TPrintAI_InternalScrutiny.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_PartnerStanding.Metaclass.Instance))
        {
            Result = TPrintAI_PartnerStanding.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_Friendship.Metaclass.Instance))
        {
            Result = TPrintAI_Friendship.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_Fright.Metaclass.Instance))
        {
            Result = TPrintAI_Fright.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_SelfInterest.Metaclass.Instance))
        {
            Result = TPrintAI_SelfInterest.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TAI_Other.Metaclass.Instance))
        {
            Result = TPrintAI_Other.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryJudgementListModel.Metaclass.Instance))
        {
            Result = TPrintSummaryJudgement.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAssignmentEntryModel.Metaclass.Instance))
        {
            Result = TPrintAssignmentEntry.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAssessMModel.Metaclass.Instance))
        {
            Result = TPrintAssessM.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAccountingNoteModel.Metaclass.Instance))
        {
            Result = TPrintAccountingNote.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvNoteModel.Metaclass.Instance))
        {
            Result = TPrintNote.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvCashFlowModel.Metaclass.Instance))
        {
            Result = TPrintCashFlow.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvKoncernModel.Metaclass.Instance))
        {
            Result = TPrintKoncern.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvAssessmentHeadModel.Metaclass.Instance))
        {
            Result = TPrintAssessmentHead.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryReviewHeadModel.Metaclass.Instance))
        {
            Result = TPrintSummaryReviewHead.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryReviewOneModel.Metaclass.Instance))
        {
            // Both summary review models share one printout class, so they print identically.
            Result = TPrintSummaryReviewOneDoc.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvSummaryReviewModel.Metaclass.Instance))
        {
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
            Result = TPrintKeyRatioSummaryReview.Metaclass.Instance;
        }
        else if (System.Object.Equals(AuditFormMd.ClassType(), TMvFirstEACheckListModel.Metaclass.Instance))
        {
            // This checklist model has no printout of its own name and uses the
            // evaluation-of-achieved-audit printout.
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
    /// Resolves the form item to its stored model by address and then picks the report type. It
    /// returns null when no model exists at that address.
    /// </summary>
    protected internal TAuditMvPrintout.Metaclass GetReportType(TMvFormItemMd MvFormItemMd) {
        TAuditStorageUnit AppStorageUnit = default(TAuditStorageUnit);
        TAuditMvPrintout.Metaclass Result = default(TAuditMvPrintout.Metaclass);
        TAuditFormMd AuditFormMd = default(TAuditFormMd);
        System.String FAddress = default(System.String);
        Result = null;
        FAddress = MvFormItemMd.GetMvAddress();
        // The storage unit is taken from the item itself, so an item not attached to a storage
        // unit cannot be resolved.
        AppStorageUnit = (TAuditStorageUnit) TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
        // The storage unit is dereferenced here before the null test in the next branch, so a null
        // storage unit fails at this line rather than falling through to null.
        if ((AppStorageUnit.ModelManager.GetModelWithAddress(FAddress) == null))
        {
            // A model that has not been created yet has no address entry; the user is told to open
            // the page once to activate it, and the result stays null.
            TMEPMessages.ErrMsg(TErrMsgKind.msgError, 6785, Borland.Vcl.Units.SysUtils.Format("\"%0:S\" eksistere ikke. Du må gå ind på siden for at aktivere den.", new object[] {MvFormItemMd.Caption}), "", "");
        }
        else if ((AppStorageUnit != null))
        {
            // The address is read again rather than reusing FAddress; both calls are expected to
            // return the same address for the same item.
            AuditFormMd = (TAuditFormMd) AppStorageUnit.ModelManager.GetModelWithAddress(MvFormItemMd.GetMvAddress());
            Result = GetReportType(AuditFormMd);
        };
        return Result;
    }

    /// <summary>
    /// Builds a report instance for the form item, or null when no report type exists for it. The
    /// instance is created through the metaclass so the concrete printout class is chosen at run
    /// time.
    /// </summary>
    protected internal virtual ReportTypesUnit.IRendableReportData GetReport(TMvFormItemMd MvFormItemMd) {
        TAuditMvPrintout.Metaclass ReportType = default(TAuditMvPrintout.Metaclass);
        TAuditStorageUnit AppStorageUnit = default(TAuditStorageUnit);
        TAuditFormMd AuditFormMd = default(TAuditFormMd);
        System.String FNodeName = default(System.String);
        System.String FAddress = default(System.String);
        ReportTypesUnit.IRendableReportData Result = default(ReportTypesUnit.IRendableReportData);
        Result = null;
        ReportType = GetReportType(MvFormItemMd);
        if ((ReportType != null))
        {
            AppStorageUnit = (TAuditStorageUnit) TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
            FNodeName = MvFormItemMd.Caption;
            FAddress = MvFormItemMd.GetMvAddress();
            // AuditFormMd is looked up but not passed on; the printout receives the item and
            // address and resolves its own data from them.
            AuditFormMd = (TAuditFormMd) AppStorageUnit.ModelManager.GetModelWithAddress(MvFormItemMd.GetMvAddress());
            // The created object is cast with "as", so a type that is not a TAuditMvPrintout gives
            // null instead of throwing.
            Result =
              ReportType.Create(FNodeName, AppStorageUnit, MvFormItemMd, FAddress) as TAuditMvPrintout;
        };
        return Result;
    }

    public TReports() {
    }
    
    /// <summary>
    /// Preview ignores NoOfPrintOuts and shows one preview. For printing, a count of zero or less
    /// prints nothing, and 3 sends the same report to the generator three times.
    /// </summary>
    public void Print(TMvFormItemMd MvFormItemMd, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, System.Int32 NoOfPrintOuts) {
        ReportTypesUnit.IRendableReportData Report = default(ReportTypesUnit.IRendableReportData);
        System.Int32 PrintIndex = default(System.Int32);
        Report = GetReport(MvFormItemMd);
        if ((Report != null))
        {
            if ((ReportBehaviour == CyveviaSystemTypes.TReportBehaviour.rbPreview))
            {
                TReportGeneratorManager.GetInstance().Preview(Report);
            }
            else
            {
                for (PrintIndex = 0; PrintIndex <= NoOfPrintOuts - 1; PrintIndex++) {
                    // Passing null as the second argument leaves the choice of printer settings to
                    // the generator manager.
                    TReportGeneratorManager.GetInstance().Print(Report, null);
                };
            };
        };
    }

    /// <summary>
    /// Same preview and print rules as the form overload, but the report wraps a word-processor
    /// model directly, with no report-type lookup.
    /// </summary>
    public void Print(TBaseAppStorageUnit AppStorageUnit, WordProcessorModelUnit.TWordProcessorModel WpModel, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, System.Int32 NoOfPrintOuts) {
        ReportTypesUnit.IRendableReportData Report = default(ReportTypesUnit.IRendableReportData);
        System.Int32 PrintIndex = default(System.Int32);
        Report = new WpReportUnit.TWpReport(AppStorageUnit, WpModel);
        // The report was just built with new, so this test always passes; it keeps the same shape
        // as the form overload.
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
    /// Lets the form's printout class append its content into an existing report without starting a
    /// new page. Forms without a report type add nothing.
    /// </summary>
    public void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report) {
        TAuditMvPrintout.Metaclass ReportType = default(TAuditMvPrintout.Metaclass);
        TAuditStorageUnit AppStorageUnit = default(TAuditStorageUnit);
        ReportType = GetReportType(MvFormItemMd);
        if ((ReportType != null))
        {
            AppStorageUnit = (TAuditStorageUnit) TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
            ReportType.PrintNoPageBreakReportPart(MvFormItemMd, Report);
        };
    }

    /// <summary>
    /// Default print options turn on help text, header, footer, attachment lists (also when empty),
    /// empty headlines and approval with signature.
    /// </summary>
    public virtual IAuditPrintSettings GetSettings(TAuditPrintout.Metaclass AnyAuditPrintout) {
        IAuditPrintSettings Result = new TAuditPrintSettings();
        Result.Options = TAuditPrintOptions.apoPrintHelpAtTop | TAuditPrintOptions.apoPrintHeader | TAuditPrintOptions.apoPrintFooter | TAuditPrintOptions.apoPrintAttachmentList | TAuditPrintOptions.apoPrintEmptyAttachmentList | TAuditPrintOptions.apoPrintEmptyHeadlines | TAuditPrintOptions.apoPrintApprovedAndSignature;
        // The class name is compared to "TPrintReportGenerator", and only a result of 0, meaning
        // equal, clears the extra bit below.
        if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(RendableReportUnit.TRendableReport.ClassName(AnyAuditPrintout), "TPrintReportGenerator") == 0))
        {
            // Clears bit 0x40 of the options byte for that printout class only; every other option
            // set above stays on.
            Result.Options = ((TAuditPrintOptions) (((System.Byte) (Result.Options)) & ~(0x40)));
        };
        return Result;
    }

    /// <summary>
    /// A form without a report type passes null into the overload, so the overload must not depend
    /// on the class for anything beyond the name test.
    /// </summary>
    public IAuditPrintSettings GetSettings(TAuditFormMd AuditFormMd) => GetSettings(GetReportType(AuditFormMd));
    
    public void Free() => TObjectHelper.Free(this);

    public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() => TObjectHelper.ClassType(this);

    public static string ClassName(TReports.Metaclass Self) => TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b) Self);

    public static bool ClassNameIs(TReports.Metaclass Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b) Self, Name);

    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TReports.Metaclass Self) => TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b) Self);

    public static System.Type ClassInfo(TReports.Metaclass Self) => TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b) Self);

    public static bool InheritsFrom(TReports.Metaclass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass) => TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b) Self, AClass);

    public static System.Reflection.MemberInfo MethodAddress(TReports.Metaclass Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b) Self, AName);

    public static string MethodName(TReports.Metaclass Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b) Self, ACode);

    public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);

    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
}
} // package AuditPrint_FormToReport

namespace AuditPrint_FormToReportSveUnit {
/// <summary>
/// Swedish variant that adds its own audit report model and always keeps every default print
/// option.
/// </summary>
public class TReportsSve : AuditPrint_FormToReport.TReports {
    protected internal override TAuditMvPrintout.Metaclass GetReportType(TAuditFormMd AuditFormMd) {
        // Checked before the base mapping so the Swedish audit report model is resolved here, and
        // all other forms fall through to the shared list.
        if (System.Object.Equals(AuditFormMd.ClassType(), AuditReportSveDocumentUnit.TMvAuditReportSveModel.Metaclass.Instance))
        {
            return PrintAuditReportSettingsSveUnit.TPrintAuditReportSettingsSve.Metaclass.Instance;
        };
        return base.GetReportType(AuditFormMd);
    }

    /// <summary>
    /// Unlike the base version, this override never clears the 0x40 bit, whatever the printout
    /// class is.
    /// </summary>
    public override IAuditPrintSettings GetSettings(TAuditPrintout.Metaclass AnyAuditPrintout) {
        IAuditPrintSettings Result = new TAuditPrintSettings();
        Result.Options = TAuditPrintOptions.apoPrintHelpAtTop | TAuditPrintOptions.apoPrintHeader | TAuditPrintOptions.apoPrintFooter | TAuditPrintOptions.apoPrintAttachmentList | TAuditPrintOptions.apoPrintEmptyAttachmentList | TAuditPrintOptions.apoPrintEmptyHeadlines | TAuditPrintOptions.apoPrintApprovedAndSignature;
        return Result;
    }
    
    public TReportsSve() {
    }
}
} // package AuditPrint_FormToReportSveUnit
