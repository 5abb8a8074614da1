/*
 * Prints the body of one work-paper form into an audit printout, and supplies the class-info
 * object that constructs TPrintWorkPaper reports. After checking that the work paper has data,
 * PrintBodyContent loads caption lines from "WorkPapers.txt" and reads them by fixed index. It
 * then prints, in order: an optional account compilation, a materiality and risk summary from the
 * post model, the inherent risks grouped per form risk, an evaluation text, the work program and
 * intermediate-goal sections, two stored memos and the attachment list. The caption list belongs
 * to this method, is shared with the helpers it calls, and is freed in a finally block.
 */
namespace RePrintWorkPaperUnit
{
    using System;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using AuditPrint;
    using MvNavigationTreeUnit;
    using MvWorkPaperUnit;
    using Borland.Vcl;
    using MvAuditStepModelsUnit;
    using RiskFrameUnit;
    using Borland.Vcl.Units;
    using AuditAppUnit.Units;
    using ReTypes;
    using PostConnectionUnit;
    using RePaths.Units;
    using BasicFunctionsUnit;
    using AuditPrint.Units;
    using CyveviaRowFrameUnit;
    using AuditStorageUnit;
    using MvModelUnit;
    using ReportTypesUnit;
    using MvCompanyDescriptionUnit;


    [TUnitName("RePrintWorkPaperUnit")]
    public partial class TPrintWorkPaper : TAuditMvPrintout
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ut : TAuditMvPrintout.gm
        {
            public ut()
            {
                FInstanceTypeHandle = typeof(TPrintWorkPaper).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }
            
            /// <summary>
            /// Creates the shared ut instance in bzw, then forces TPrintWorkPaper's static
            /// constructor to run so its static setup is done whenever this class-info object
            /// exists.
            /// </summary>
            static ut()
            {
                ut.bzw = new TPrintWorkPaper.ut();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintWorkPaper).TypeHandle);
            }
            
            /// <summary>
            /// Returns early with nothing printed, not even the attachment list, when the work
            /// paper reports no data.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                string FormId = MvFormItemMd.FormId;
                // The result may be null: every use of PostModel below checks for null first.
                TPostMd PostModel = TAuditStepHandler.FindAuditPostModel(Report.AppStorageUnit, FormId, 1);
                // The cast throws InvalidCastException if the form model is not a
                // TMvWorkPaperModel.
                TMvWorkPaperModel WorkPaperMd = (TMvWorkPaperModel)MvFormItemMd.GetAuditFormMd();
                TMvWorkPaperKind WorkPaperKind = WorkPaperMd.Kind;
                // Returning here, before TempList is created, leaves nothing to free.
                if (WorkPaperMd.GetHasData(Report.AppStorageUnit) == false)
                {
                    return;
                }
                TStringList TempList = new TStringList();
                try
                {
                    // Captions are addressed by line position, so the order of lines in the file
                    // decides which label prints where.
                    AuditPrint.FillStringListFromFile(TempList, "WorkPapers.txt");
                    // The account compilation prints only for kinds pkII and pkRR, and only when
                    // GetAccountSpec is false, ahead of everything else.
                    if (WorkPaperKind == TMvWorkPaperKind.pkII || WorkPaperKind == TMvWorkPaperKind.pkRR)
                    {
                        if (RePaths.GetAccountSpec() == false)
                        {
                            TPrintWorkPaper.AccountCompilation(this, (TMvWorkPaperModel)MvFormItemMd.GetAuditFormMd(), TempList, Report, BasicAddress);
                        }
                    }
                    
                    if (RePaths.GetAccountSpec() == false)
                    {
                        // The check skips the heading when the file is too short, e.g. a 5-line
                        // file gives Count 5 and no heading.
                        if (TempList.Count > 5)
                        {
                            Report.TextPrint(TempList[5], 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
                        }
                        
                        Report.NewRow(TRowSpacing.ssHalfLine);
                        if ((TempList.Count > 37) && PostModel != null)
                        {
                            Report.TextPrint(TempList[6], 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            // Labels print at position 0 and values at 50.0, giving a two-column
                            // layout for every summary row.
                            Report.TextPrint(TPostMd.MaterialityToStr(TPostMd.hp.Instance, PostModel.Materiality, false), 50.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            Report.NewRow(TRowSpacing.ssHalfLine);
                            Report.TextPrint(TempList[7], 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            Report.TextPrint(TPostMd.InherentRiskToStr(TPostMd.hp.Instance, PostModel.InherentRisk, false), 50.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            Report.NewRow(TRowSpacing.ssHalfLine);
                            Report.TextPrint(TempList[8], 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            Report.TextPrint(TPostMd.ControlRiskToStr(TPostMd.hp.Instance, PostModel.ControlRisk, false), 50.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            Report.NewRow(TRowSpacing.ssHalfLine);
                            Report.TextPrint(TempList[37], 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            // When the active storage unit's LocalLanguage equals "NOR"
                            // (case-insensitive), the form id is converted with ConvertPostToCU
                            // before the risk lookup. Otherwise the form id is used unchanged.
                            string PostId = StrUtils.IfThen(SysUtils.AnsiSameText(AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"), TBasicFunction.ConvertPostToCU(FormId, false), FormId);
                            ISortedFormMdGroupList GroupTree = TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit);
                            // Prints "x" in the value column when a specific inherent risk exists,
                            // otherwise "-".
                            if (TRisk_Frame.HasWorkpaperInherentSpecRisk(GroupTree, PostId) == true)
                            {
                                Report.TextPrint("x", 50.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            }
                            else
                            {
                                Report.TextPrint("-", 50.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            }
                            
                            Report.NewRow(TRowSpacing.ssHalfLine);
                            Report.TextPrint(TempList[9], 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            Report.TextPrint(TPostMd.CombinedRiskToStr(TPostMd.hp.Instance, PostModel.CombinedRisk, false), 50.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                            Report.NewRow(TRowSpacing.rsCustom, 23, null);
                        }
                        
                    }
                    
                    // Set only when an inherent-risk entry or an evaluation text is printed, so
                    // the closing gap below appears at most once and only after real content.
                    bool ExFlag = false;
                    // Both risk types are requested together by combining the flags with |.
                    IFormRiskList RiskItemMdList = TRisk_Frame.GetRisksByRiskTypeStrList(Report.AppStorageUnit, TRiskTypes.rtInherentRisk | TRiskTypes.rtInherentSpecRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit), FormId, false, "");
                    {
                        int tmpStep = 0;
                        int tmp = RiskItemMdList.FormRiskCount - 1;
                        // With no form risks, tmp is -1 and the loop body never runs.
                        for (int RiskIdx = tmpStep; RiskIdx <= tmp; RiskIdx++)
                        {
                            // Each group's caption prints even if the group holds no
                            // TInherentRiskObj entries, and is followed by a 6-unit gap.
                            Report.TextPrint(RiskItemMdList[RiskIdx].Caption, 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.ItalicBold), TTabAlignment.taLeft);
                            Report.NewRow(TRowSpacing.ssHalfLine);
                            {
                                int tmpStep1 = 0;
                                int tmp1 = RiskItemMdList[RiskIdx].RiskCount - 1;
                                for (int Idx = tmpStep1; Idx <= tmp1; Idx++)
                                {
                                    TRiskObj RiskMd = RiskItemMdList[RiskIdx][Idx];
                                    // Only TInherentRiskObj entries print. A group holding only
                                    // other risk objects shows its caption alone and leaves ExFlag
                                    // unchanged.
                                    if (RiskMd is TInherentRiskObj)
                                    {
                                        TInherentRiskObj RiskSpec = RiskMd as TInherentRiskObj;
                                        Report.TextPrint(RiskSpec.TypeOfRisk, 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
                                        Report.NewRow(TRowSpacing.ssHalfLine);
                                        // The note spans from position 0 to the width returned by
                                        // GlueToRightMargin.
                                        Report.LongTextPrint(RiskSpec.RiskNote, 0.0, Report.GlueToRightMargin(), AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                                        ExFlag = true;
                                    }
                                    
                                }
                            }
                            Report.NewRow(TRowSpacing.rsCustom, 6, null);
                        }
                    }
                    // Trim makes whitespace-only text count as empty. The heading is a fixed
                    // literal, not a caption from TempList.
                    if ((PostModel != null) && string.IsNullOrEmpty(SysUtils.Trim(PostModel.EvaluationText)) == false)
                    {
                        Report.TextPrint("Vurdering af væsentlighed og risiko", 0.0, AuditPrint.CnvFontAlias(TAuditFontAlias.ItalicBold), TTabAlignment.taLeft);
                        Report.NewRow(TRowSpacing.ssHalfLine);
                        Report.LongTextPrint(PostModel.EvaluationText, 0.0, Report.GlueToRightMargin(), AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
                        ExFlag = true;
                    }
                    
                    if (ExFlag == true)
                    {
                        Report.NewRow(TRowSpacing.rsCustom, 6, null);
                    }
                    
                    // Both helpers receive TempList, so they must run inside the try, before the
                    // finally block frees it.
                    TPrintWorkPaper.WorkProgramList(this, (TMvWorkPaperModel)MvFormItemMd.GetAuditFormMd(), "", FormId, TempList, Report);
                    TPrintWorkPaper.IntermediateGoal(this, (TMvWorkPaperModel)MvFormItemMd.GetAuditFormMd(), TempList, FormId, Report);
                    // The memo is read from the model at BasicAddress + "/conclusiontext-memo",
                    // e.g. "a/b" gives "a/b/conclusiontext-memo". It prints only if it is
                    // non-empty and caption 26 exists.
                    string Memo = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusiontext-memo")).Value;
                    if ((TempList.Count > 26) && string.IsNullOrEmpty(Memo) == false)
                    {
                        Report.PrintMemo(TempList[26], Memo);
                    }
                    
                    // Reuses Memo for the summary memo, which needs caption 27.
                    Memo = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "summarytext-memo")).Value;
                    if ((TempList.Count > 27) && string.IsNullOrEmpty(Memo) == false)
                    {
                        Report.PrintMemo(TempList[27], Memo);
                    }
                    
                }
                finally
                {
                    // Freeing in finally releases the list even when a print call throws.
                    TempList.Free();
                }
                // Placed after the finally block, so the attachment list prints only when the body
                // ran without an exception.
                Report.PrintAttachmentList(MvFormItemMd);
            }
            
            /// <summary>
            /// Builds a new TPrintWorkPaper from the given report name, storage unit, form item and
            /// form address.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintWorkPaper(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
        
    }
    
    
}
