/*
 * Prints the body of a work paper form into an audit report. A nested metaclass registers
 * TPrintWorkPaper's instance type and parent class, and builds new TPrintWorkPaper instances. Its
 * PrintBodyContent override prints nothing unless the work paper has data. It then prints an
 * optional AccountCompilation section, a risk summary, the form's inherent risks, an evaluation
 * text, the work program, intermediate goals, conclusion and summary memos, and finally the
 * attachment list. Most labels come from lines of WorkPapers.txt, loaded by position into a string
 * list that is freed in a finally block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using ReTypes;
using RePaths.Units;
using AuditPrint;
using AuditPrint.Units;
using AuditAppUnit.Units;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvWorkPaperUnit;
using BasicFunctionsUnit;
using MvAuditStepModelsUnit;
using MvCompanyDescriptionUnit;
using PostConnectionUnit;
using ReportTypesUnit;
using RiskFrameUnit;
using BaseAppStorageUnit;

namespace RePrintWorkPaperUnit {
    [TUnitName("RePrintWorkPaperUnit")]
    public partial class TPrintWorkPaper : AuditPrint.TAuditMvPrintout
    {
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaTPrintWorkPaper : AuditPrint.TAuditMvPrintout.gc
        {
            /// <summary>
            /// Sets the instance type to TPrintWorkPaper and the parent metaclass to
            /// TAuditMvPrintout.gc.bgv.
            /// </summary>
            public MetaTPrintWorkPaper()
            {
                FInstanceTypeHandle = typeof(TPrintWorkPaper).TypeHandle;
                FClassParent = AuditPrint.TAuditMvPrintout.gc.bgv;
            }

            /// <summary>
            /// Creates one metaclass instance, stores it in bqm, then forces TPrintWorkPaper's
            /// class constructor to run so its static setup is done by the time the metaclass is
            /// used.
            /// </summary>
            static MetaTPrintWorkPaper()
            {
                bqm = new TPrintWorkPaper.MetaTPrintWorkPaper();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintWorkPaper).TypeHandle);
            }

            /// <summary>
            /// Writes rows to Report in a fixed order, each section through TextPrint at a column
            /// offset followed by NewRow, with wrapped text through LongTextPrint. Label text is
            /// taken from WorkPapers.txt by line index, and every indexed read is guarded by a
            /// Count check.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                TRiskObj riskObj;
                int riskIndex, formRiskIndex;
                bool hasRiskText;
                TMvWorkPaperModel workPaper;
                TMvWorkPaperKind workPaperKind;
                TStringList workPaperStrings;
                string memoText;
                TPostMd postMd;
                TInherentRiskObj inherentRisk;
                IFormRiskList formRiskList;
                string formId = MvFormItemMd.FormId;
                // The post model can be null, so the risk summary and the evaluation text below
                // are printed only when it was found.
                postMd = TAuditStepHandler.FindAuditPostModel(Report.AppStorageUnit, formId, 1);
                // The cast throws InvalidCastException if the form's model is not a
                // TMvWorkPaperModel.
                workPaper = (TMvWorkPaperModel)MvFormItemMd.GetAuditFormMd();
                workPaperKind = workPaper.Kind;
                // Without data nothing is printed, not even the attachment list.
                if (workPaper.GetHasData(Report.AppStorageUnit))
                {
                    workPaperStrings = new TStringList();
                    try
                    {
                        AuditPrint.Units.AuditPrint.FillStringListFromFile(workPaperStrings, "WorkPapers.txt");
                        // Matches the enum's default value or pkRR. The AccountCompilation section
                        // is then printed only when GetAccountSpec is false.
                        if (workPaperKind == default(TMvWorkPaperKind) | workPaperKind == TMvWorkPaperKind.pkRR)
                        {
                            if ((!RePaths.Units.RePaths.GetAccountSpec()))
                            {
                                TPrintWorkPaper.AccountCompilation(this, (TMvWorkPaperModel)MvFormItemMd.GetAuditFormMd(), workPaperStrings, Report, BasicAddress);
                            }
                        }
                        if ((!RePaths.Units.RePaths.GetAccountSpec()))
                        {
                            if (workPaperStrings.Count > 5)
                            {
                                Report.TextPrint(workPaperStrings.get_Strings(5), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfSubHeader), TTabAlignment.taLeftJustified, -1d, null, false);
                            }
                            Report.NewRow(TRowSpacing.rsNormal);
                            if (workPaperStrings.Count > 37 && (postMd != null))
                            {
                                Report.TextPrint(workPaperStrings.get_Strings(6), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                // Each label is printed at offset 0 and its value at offset 50 on
                                // the same row; NewRow then closes the row.
                                Report.TextPrint(TPostMd.MaterialityToStr(TPostMd.fo.bgh, postMd.Materiality, false), 50d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                Report.NewRow(TRowSpacing.rsNormal);
                                Report.TextPrint(workPaperStrings.get_Strings(7), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                Report.TextPrint(TPostMd.InherentRiskToStr(TPostMd.fo.bgh, postMd.InherentRisk, false), 50d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                Report.NewRow(TRowSpacing.rsNormal);
                                Report.TextPrint(workPaperStrings.get_Strings(8), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                Report.TextPrint(TPostMd.ControlRiskToStr(TPostMd.fo.bgh, postMd.ControlRisk, false), 50d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                Report.NewRow(TRowSpacing.rsNormal);
                                Report.TextPrint(workPaperStrings.get_Strings(37), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                // When the active storage unit's LocalLanguage equals "NOR"
                                // (ignoring case), the form id is converted with ConvertPostToCU;
                                // otherwise it is used unchanged. This address is used only for
                                // the specific-risk lookup below.
                                string postAddress = Borland.Vcl.Units.StrUtils.IfThen(Borland.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"), BasicFunctionsUnit.TBasicFunction.ConvertPostToCU(formId, false), formId);
                                ISortedFormMdGroupList sortedFormList = TMvCompanyDescriptionModel.GetGroupSortedFormList(TMvCompanyDescriptionModel.he.bhx, Report.AppStorageUnit);
                                // Prints "x" when the form has a specific inherent risk and "-"
                                // otherwise, in the value column.
                                if (TRisk_Frame.HasWorkpaperInherentSpecRisk(TRisk_Frame.gw.bhp, sortedFormList, postAddress))
                                {
                                    Report.TextPrint("x", 50d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                }
                                else
                                {
                                    Report.TextPrint("-", 50d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                }
                                Report.NewRow(TRowSpacing.rsNormal);
                                Report.TextPrint(workPaperStrings.get_Strings(9), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                Report.TextPrint(TPostMd.CombinedRiskToStr(TPostMd.fo.bgh, postMd.CombinedRisk, false), 50d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                // The summary block ends with a custom row spacing of 23, wider
                                // than the 6 used between risk groups.
                                Report.NewRow(TRowSpacing.rsCustom, 23, null);
                            }
                        }
                        // Becomes true once any risk note or evaluation text is printed, so the
                        // extra spacing before the work program is added only after such text.
                        hasRiskText = false;
                        // Collects, for formId only, the risk groups holding inherent or specific
                        // inherent risks.
                        formRiskList = TRisk_Frame.GetRisksByRiskTypeStrList(TRisk_Frame.gw.bhp, Report.AppStorageUnit, TRiskTypes.rtInherentRisk | TRiskTypes.rtInherentSpecRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(TMvCompanyDescriptionModel.he.bhx, Report.AppStorageUnit), formId, false, "");
                        // Each group prints its caption in bold and ends with a spacing of 6, even
                        // when none of its risks is a TInherentRiskObj.
                        for (formRiskIndex = 0; formRiskIndex <= formRiskList.FormRiskCount - 1; formRiskIndex++)
                        {
                            Report.TextPrint(formRiskList[formRiskIndex].Caption, 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContentBold), TTabAlignment.taLeftJustified, -1d, null, false);
                            Report.NewRow(TRowSpacing.rsNormal);
                            for (riskIndex = 0; riskIndex <= formRiskList[formRiskIndex].RiskCount - 1; riskIndex++)
                            {
                                riskObj = formRiskList[formRiskIndex][riskIndex];
                                // Only TInherentRiskObj entries are printed; other risk objects in
                                // a group are skipped without output.
                                if (riskObj is TInherentRiskObj)
                                {
                                    inherentRisk = riskObj as TInherentRiskObj;
                                    Report.TextPrint(inherentRisk.TypeOfRisk, 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TTabAlignment.taLeftJustified, -1d, null, false);
                                    Report.NewRow(TRowSpacing.rsNormal);
                                    // The note is wrapped from offset 0 up to the right margin
                                    // returned by GlueToRightMargin.
                                    Report.LongTextPrint(inherentRisk.RiskNote, 0d, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TRowSpacing.rsNormal, 12, true);
                                    hasRiskText = true;
                                }
                            }
                            Report.NewRow(TRowSpacing.rsCustom, 6, null);
                        }
                        if (postMd != null)
                        {
                            // An evaluation text of only whitespace counts as empty after Trim and
                            // is not printed.
                            if (!string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim(postMd.EvaluationText)))
                            {
                                // This heading is a fixed string, not a line from WorkPapers.txt.
                                Report.TextPrint("Vurdering af væsentlighed og risiko", 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContentBold), TTabAlignment.taLeftJustified, -1d, null, false);
                                Report.NewRow(TRowSpacing.rsNormal);
                                Report.LongTextPrint(postMd.EvaluationText, 0d, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.gfContent), TRowSpacing.rsNormal, 12, true);
                                hasRiskText = true;
                            }
                        }
                        if (hasRiskText)
                        {
                            Report.NewRow(TRowSpacing.rsCustom, 6, null);
                        }
                        // The work program and the intermediate goals each receive the form model
                        // again and the same string list, so they must run before the list is
                        // freed.
                        TPrintWorkPaper.WorkProgramList(this, (TMvWorkPaperModel)MvFormItemMd.GetAuditFormMd(), "", formId, workPaperStrings, Report);
                        TPrintWorkPaper.IntermediateGoal(this, (TMvWorkPaperModel)MvFormItemMd.GetAuditFormMd(), workPaperStrings, formId, Report);
                        // The conclusion memo is read from the model at BasicAddress +
                        // "/conclusiontext-memo", cast to TStrMd. An empty memo or a file with 26
                        // lines or fewer prints no conclusion.
                        memoText = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress+"/"+"conclusiontext-memo")).Value;
                        if (workPaperStrings.Count > 26 && !string.IsNullOrEmpty(memoText))
                        {
                            Report.PrintMemo(workPaperStrings.get_Strings(26), memoText);
                        }
                        memoText = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress+"/"+"summarytext-memo")).Value;
                        if (workPaperStrings.Count > 27 && !string.IsNullOrEmpty(memoText))
                        {
                            Report.PrintMemo(workPaperStrings.get_Strings(27), memoText);
                        }
                    }
                    finally
                    {
                        // Freed in finally so the list is released even if printing throws.
                        workPaperStrings.Free();
                    }
                    // Printed after the string list is freed, because the attachment list uses
                    // only the form item.
                    Report.PrintAttachmentList(MvFormItemMd);
                }
            }

            /// <summary>
            /// Builds a new TPrintWorkPaper from the report name, storage unit, form item and form
            /// address, returned as System.Object.
            /// </summary>
            public override System.Object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintWorkPaper(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
