/*
 * Prints the body of a work-paper report and supplies the metaclass that creates TPrintWorkPaper
 * instances. PrintBodyContent loads label text from WorkPapers.txt into a string list. It then
 * writes, in order, an optional account compilation, a materiality-and-risk block for the post
 * found at the form address, the inherent risks grouped per form, the post's evaluation text, the
 * work program, the intermediate goals and two memos, and last the attachment list. The label list
 * is passed to each helper and freed in a finally block before the attachments print. Nothing is
 * printed when the work-paper model reports no data.
 */
using Borland.Delphi;
using Borland.Vcl;
using RePaths.Units;
using AuditPrint.Units;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Borland.Vcl.Units;
using AuditAppUnit.Units;
using AuditPrint;
using static AuditPrint.Units.AuditPrint;

namespace RePrintWorkPaperUnit
{
    [Borland.Delphi.TUnitNameAttribute("RePrintWorkPaperUnit")]
    public partial class TPrintWorkPaper : AuditPrint.TAuditMvPrintout
    {
        [ComVisibleAttribute(false)]
        [CLSCompliantAttribute(false)]
        public partial class TPrintWorkPaperMeta : AuditPrint.TAuditMvPrintout.TAuditMvPrintoutMeta
        {
            /// <summary>
            /// Each NewRow call ends the current line, so the TextPrint calls between two NewRow
            /// calls share one row, with values placed at offset 50 beside labels at offset 0.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                string FormAddress = MvFormItemMd.FormId;

                // The post model may come back null; every use of it below is guarded, so the risk
                // values and the evaluation text are then skipped.
                MvAuditStepModelsUnit.TPostMd AuditPostMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostModel(Report.AppStorageUnit, FormAddress, 1);

                // The form model must be a TMvWorkPaperModel or this cast throws
                // InvalidCastException; the same cast is repeated for each helper call further
                // down.
                MvWorkPaperUnit.TMvWorkPaperModel MvWorkPaperModel = (MvWorkPaperUnit.TMvWorkPaperModel)(MvFormItemMd.GetAuditFormMd());
                ReTypes.TMvWorkPaperKind WorkPaperKind = MvWorkPaperModel.Kind;
                if (MvWorkPaperModel.GetHasData(Report.AppStorageUnit))
                {
                    TStringList Strings = new TStringList();
                    try
                    {
                        // Labels are addressed by fixed index below, and each local access is
                        // guarded by a Count check, so a shorter file leaves those lines out
                        // instead of throwing.
                        AuditPrint.Units.AuditPrint.FillStringListFromFile(Strings, "WorkPapers.txt");

                        // Account compilation prints only for the undefined or RR kinds, and only
                        // when GetAccountSpec is false; the same flag also gates the header block
                        // below.
                        if (((WorkPaperKind == ReTypes.TMvWorkPaperKind.pkUndef) || (WorkPaperKind == ReTypes.TMvWorkPaperKind.pkRR))
                            && (!RePaths.Units.RePaths.GetAccountSpec()))
                        {
                            TPrintWorkPaper.AccountCompilation(this, (MvWorkPaperUnit.TMvWorkPaperModel)(MvFormItemMd.GetAuditFormMd()), Strings, Report, BasicAddress);
                        }

                        if (!(RePaths.Units.RePaths.GetAccountSpec()))
                        {
                            // Index 5 is printed with font alias 3 as a heading; the NewRow after
                            // it runs even when that label is missing.
                            if ((Strings).Count > 5)
                                Report.TextPrint((Strings)[5], 0.0, CnvFontAlias((TAuditFontAlias)(byte)3), (ReportTypesUnit.TTabAlignment)(0));
                            Report.NewRow((ReportTypesUnit.TRowSpacing)(0));

                            // Count > 37 covers every index used in this block (6, 7, 8, 9 and
                            // 37), since 37 is the highest; with a 30-line file, for example, the
                            // whole block is skipped.
                            if (((Strings).Count > 37) && (AuditPostMd != null)) {
                                Report.TextPrint((Strings)[6], 0.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                Report.TextPrint(MvAuditStepModelsUnit.TPostMd.MaterialityToStr(MvAuditStepModelsUnit.TPostMd.TPostMdMeta.Instance, AuditPostMd.Materiality, false), 50.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                Report.NewRow((ReportTypesUnit.TRowSpacing)(0));

                                Report.TextPrint((Strings)[7], 0.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                Report.TextPrint(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(MvAuditStepModelsUnit.TPostMd.TPostMdMeta.Instance, AuditPostMd.InherentRisk, false), 50.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                Report.NewRow((ReportTypesUnit.TRowSpacing)(0));

                                Report.TextPrint((Strings)[8], 0.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                Report.TextPrint(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(MvAuditStepModelsUnit.TPostMd.TPostMdMeta.Instance, AuditPostMd.ControlRisk, false), 50.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                Report.NewRow((ReportTypesUnit.TRowSpacing)(0));

                                Report.TextPrint((Strings)[37], 0.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));

                                // When the active storage unit's local language equals "NOR",
                                // compared without regard to case, the form id is passed through
                                // ConvertPostToCU before the special-risk lookup; otherwise the id
                                // is used as is.
                                string Address = Borland.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR")
                                    ? BasicFunctionsUnit.TBasicFunction.ConvertPostToCU(FormAddress, false)
                                    : FormAddress;

                                PostConnectionUnit.ISortedFormMdGroupList FormList =
                                    MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.TMvCompanyDescriptionModelMeta.Instance, Report.AppStorageUnit);

                                // The value column shows "x" when the address has an inherent
                                // special risk in the group-sorted form list, and "-" otherwise.
                                bool HasSpecRisk = RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(RiskFrameUnit.TRisk_Frame.TRisk_FrameMeta.Instance, FormList, Address);
                                if (HasSpecRisk)
                                    Report.TextPrint("x", 50.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                else
                                    Report.TextPrint("-", 50.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));

                                Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                                Report.TextPrint((Strings)[9], 0.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                Report.TextPrint(MvAuditStepModelsUnit.TPostMd.CombinedRiskToStr(MvAuditStepModelsUnit.TPostMd.TPostMdMeta.Instance, AuditPostMd.CombinedRisk, false), 50.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);

                            }

                        }
                        
                        // Printing records whether any inherent risk or evaluation text was
                        // written, so the closing spacing row is added only after such content.
                        bool Printing = false;

                        // Both inherent and inherent special risk types are requested as combined
                        // flags, grouped per form; the group list is fetched again because
                        // FormList exists only inside the header block.
                        RiskFrameUnit.IFormRiskList List =
                            RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(RiskFrameUnit.TRisk_Frame.TRisk_FrameMeta.Instance, Report.AppStorageUnit,
                                (ReTypes.TRiskTypes.rtInherentRisk | ReTypes.TRiskTypes.rtInherentSpecRisk),
                                MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(
                                    MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.TMvCompanyDescriptionModelMeta.Instance, Report.AppStorageUnit), FormAddress,
                                false,
                                "");

                        // Each form group prints its caption with font alias 8 and ends with a
                        // spacing row even when none of its entries are inherent-risk objects.
                        for (int ThisForm = 0, loopTo = List.FormRiskCount - 1; ThisForm <= loopTo; ThisForm++)
                        {
                            Report.TextPrint(List[ThisForm].Caption, 0.0,
                                CnvFontAlias((TAuditFontAlias)(byte)8), (ReportTypesUnit.TTabAlignment)(0));

                            Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            for (int i = 0, loopTo1 = List[ThisForm].RiskCount - 1; i <= loopTo1; i++)
                            {
                                RiskFrameUnit.TRiskObj Activity = List[ThisForm][i];
                                // Only TInherentRiskObj entries are printed; other TRiskObj kinds
                                // are skipped without output and leave Printing unchanged.
                                if ((Activity) is RiskFrameUnit.TInherentRiskObj)
                                {
                                    RiskFrameUnit.TInherentRiskObj Risk = (RiskFrameUnit.TInherentRiskObj)(Activity);

                                    Report.TextPrint(Risk.TypeOfRisk, 0.0, CnvFontAlias((TAuditFontAlias)(byte)0), (ReportTypesUnit.TTabAlignment)(0));
                                    Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                                    // The note is printed as wrapped long text from offset 0 out
                                    // to the right margin.
                                    Report.LongTextPrint(Risk.RiskNote,
                                        0.0, (double)Report.GlueToRightMargin(), CnvFontAlias((TAuditFontAlias)(byte)0));
                                    Printing = true;
                                }
                            }

                            Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 6, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                        }

                        // The block appears only when a post exists and its text is non-empty
                        // after trimming, so whitespace-only text prints nothing; its heading is a
                        // fixed literal rather than a label from Strings.
                        if (AuditPostMd != null && !string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim(AuditPostMd.EvaluationText)))
                        {
                            Report.TextPrint("Vurdering af væsentlighed og risiko", 0.0,
                                CnvFontAlias((TAuditFontAlias)(byte)8), (ReportTypesUnit.TTabAlignment)(0));

                            Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            Report.LongTextPrint(AuditPostMd.EvaluationText,
                                0.0, (double)Report.GlueToRightMargin(), CnvFontAlias((TAuditFontAlias)(byte)0));
                            Printing = true;
                        }
                        if (Printing)
                            Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 6, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);

                        // The work program and the intermediate goals print whenever the form has
                        // data, regardless of the account-spec flag, and both receive the same
                        // label list.
                        TPrintWorkPaper.WorkProgramList(this, (MvWorkPaperUnit.TMvWorkPaperModel)(MvFormItemMd.GetAuditFormMd()), "", FormAddress, Strings, Report);

                        TPrintWorkPaper.IntermediateGoal(this, (MvWorkPaperUnit.TMvWorkPaperModel)(MvFormItemMd.GetAuditFormMd()), Strings, FormAddress, Report);

                        // Memo values are read from the model manager at BasicAddress plus a fixed
                        // suffix; a BasicAddress of A, for example, gives A/conclusiontext-memo.
                        string Memo = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)(Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusiontext-memo")).Value;
                        // Label 26 titles the conclusion memo, which is printed only when that
                        // label exists and the memo value is non-empty.
                        if ((Strings).Count > 26 && !string.IsNullOrEmpty(Memo))
                        {
                            Report.PrintMemo((Strings)[26], Memo);
                        }
                        Memo = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)(Report.AppStorageUnit)).ModelManager.GetModelWithAddress(BasicAddress + "/" + "summarytext-memo")).Value;
                        // Label 27 titles the summary memo under the same two conditions.
                        if ((Strings).Count > 27 && !string.IsNullOrEmpty(Memo))
                        {
                            Report.PrintMemo((Strings)[27], Memo);
                        }
                    }
                    finally
                    {
                        ((TStrings)Strings).Free();
                    }

                    // The attachment list prints after the label list is freed, and only inside
                    // the has-data branch.
                    Report.PrintAttachmentList(MvFormItemMd);
                }
            }

            /// <summary>
            /// The metaclass builds the report through this factory, forwarding the name, storage
            /// unit, form item and form address to the TPrintWorkPaper constructor.
            /// </summary>
            public override object CreateReport(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
                => new TPrintWorkPaper(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            /// <summary>
            /// Stores the instance type handle and links this metaclass to the parent printout's
            /// metaclass instance.
            /// </summary>
            public TPrintWorkPaperMeta()
            {
                FInstanceTypeHandle = typeof(TPrintWorkPaper).TypeHandle;
                FClassParent = TAuditMvPrintout.TAuditMvPrintoutMeta.Instance;
            }
            /// <summary>
            /// Creates the single Instance, then forces TPrintWorkPaper's static constructor to
            /// run, so the outer class is initialised once the metaclass is.
            /// </summary>
            static TPrintWorkPaperMeta() { Instance = new TPrintWorkPaper.TPrintWorkPaperMeta(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintWorkPaper).TypeHandle); }
        }
    }
}
