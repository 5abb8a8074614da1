/*
 * Printing for two planning forms. TPrintEvalOfMaterialityAndRiskPlanning.pe prints a table of
 * audit posts. For each post that passes the essential-post and balance filters, it prints the
 * name, the rounded period-end and period-start sums, materiality, a workpaper marker and
 * inherent, control and combined risk, followed by any differing claim risks and the post and
 * claim evaluation texts. PrintNoPageBreakReportPart clears the cached caption strings and runs
 * the body only when the form's model exists. TPrintEvalEmphasisAndMethodPlanning.ph prints the
 * emphasis text as a captioned memo, then the form's attachments.
 */
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using BaseAppStorageUnit;
using PostConnectionUnit;
using AuditPrint;
using MvAuditStepModelsUnit;
using ReportTypesUnit;
using RiskFrameUnit;
using FormatListUnit;
using CyveviaRowFrameUnit;
using MemoTextSplitUnit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PrintPlanningUnit
{
    [TUnitName("PrintPlanningUnit")]
    public partial class TPrintEvalOfMaterialityAndRiskPlanning : TAuditMvPrintout
    {
        /// <summary>
        /// Metaclass for the materiality-and-risk printout: it builds instances and holds the
        /// printing logic as overrides.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class pe : TAuditMvPrintout.gm
        {
            public pe()
            {
                FInstanceTypeHandle = typeof(TPrintEvalOfMaterialityAndRiskPlanning).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static pe()
            {
                // bre is set before the printout class's static constructor is forced to run, so
                // it is available from that point on.
                bre = new TPrintEvalOfMaterialityAndRiskPlanning.pe();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintEvalOfMaterialityAndRiskPlanning).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintEvalOfMaterialityAndRiskPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }

            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                // Report is kept in scope because scope is later passed by ref to axf together
                // with the post id.
                az scope = new az();
                scope.Report = Report;
                TPostMd post;
                int iLoop;
                TCyveviaRowFrame localTCyveviaRowFrame;
                string localToStr;
                int iLoop2;
                object localFreedTextSplit;
                double localFloat;
                double localFloat2;
                int claimIndex, compareIndex, textClaimIndex, lineIndex;
                ISortedFormMdGroupList localGetGroupSortedFormList;
                bool bAdd;
                int localIf;
                TAccountClaimList localAccountClaimList;
                string localPostTypeItemRef;
                TShortStrMd localModelWithPostId;
                TMemoLines localLongTextSplit;
                TCyveviaRowFrame claimRowFrame;
                bool bUseGray;
                bool bShowRiskHeader;
                bool bShowEvaluationHeader;
                bool bShowClaimEvaluationHeader;
                bool bShowClaimRisks;
                string localToStr2_2;
                TStringList localTStringList;
                TFormatFloat localTFormatFloat;
                TMd localModelWithAddress3;
                TMd localAccountGridModel;
                TMd localHideSetting;
                // The storage unit is cast to TAuditStorageUnit to reach its ModelManager, which
                // is used below to read the hide-without-balance setting for each post.
                AuditStorageUnit.TAuditStorageUnit localTAuditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
                TModelManager localModelManager = localTAuditStorageUnit.ModelManager;
                // A single formatter serves both balance columns: zero is shown, thousands are
                // spaced and a point is the decimal separator. It is freed in the outer finally.
                localTFormatFloat = new TFormatFloat(CyveviaFormattingUnit.TShowZero.szShow, CyveviaFormattingUnit.TShowThousandOptions.stoSpacedIn1000, "", false, CyveviaFormattingUnit.TDecimalSeparator.dsPoint, 0, 0, default(TFormatFloat.__nee0afb030fe0274152779b8c));
                // A cached string list is reused when present; otherwise one is read here. Whether
                // it must be freed is decided at the end of the method by checking FPrintStrings
                // again.
                if (TPrintEvalOfMaterialityAndRiskPlanning.FPrintStrings != null)
                {
                    localTStringList = TPrintEvalOfMaterialityAndRiskPlanning.FPrintStrings;
                }
                else
                {
                    TPrintEvalOfMaterialityAndRiskPlanning.ReadPrintStrings(this, out localTStringList);
                }

                {
                    localTCyveviaRowFrame = new TCyveviaRowFrame();
                    try
                    {
                        // The table frame and its header are set up once before the post loop, and
                        // every post row is laid out against localTCyveviaRowFrame's cell end
                        // positions.
                        TPrintEvalOfMaterialityAndRiskPlanning.InitTableFrameNoPageBreak(this, localTCyveviaRowFrame, scope.Report);
                        TPrintEvalOfMaterialityAndRiskPlanning.PrintTableHeaderNoPageBreak(this, scope.Report, localTStringList);
                        scope.Report.IsPrintingTable = true;
                        // The sorted group form list is fetched once and reused for the
                        // workpaper-risk check of each post.
                        localGetGroupSortedFormList = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.ho.bjw, scope.Report.AppStorageUnit);
                        // Each model in this list is cast to TPostMd below, so every entry must be
                        // a post.
                        localModelWithAddress3 = TAuditStepHandler.FindAuditPostList(scope.Report.AppStorageUnit, 1);
                        bAdd = false;
                        for (iLoop2 = 0; iLoop2 <= localModelWithAddress3.ModelCount() - 1; iLoop2++)
                        {
                            // Everything printed for one post is wrapped in NoPgBreakBegin, and
                            // the finally block below always closes it with NoPgBreakEnd, even if
                            // printing throws.
                            scope.Report.NoPgBreakBegin();
                            try
                            {
                                // These flags are cleared for each post, so the claim-risk table
                                // and the evaluation headers can appear again under every post.
                                bShowEvaluationHeader = false;
                                bShowClaimEvaluationHeader = false;
                                bShowClaimRisks = false;
                                post = (TPostMd)localModelWithAddress3.GetModel(iLoop2);
                                TMateriality tMateriality = post.Materiality;
                                // When ShowEssentialPost is on, only posts with high materiality
                                // are printed. When it is off, every post is printed. A post that
                                // fails this test still gets the separator line printed after this
                                // block.
                                if (tMateriality == MvAuditStepModelsUnit.TMateriality.mtHigh && MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.ShowEssentialPost || !MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.ShowEssentialPost)
                                {
                                    // The gray level applied to all eight cells of the main row
                                    // frame depends on bAdd: 10 when it is set, otherwise 0.
                                    if (bAdd)
                                    {
                                        localIf = 10;
                                    }
                                    else
                                    {
                                        localIf = 0;
                                    }

                                    {
                                        iLoop = 0;
                                        while (iLoop != 8)
                                        {
                                            localTCyveviaRowFrame.get_Cells(iLoop).GrayBackground = localIf;
                                            iLoop = iLoop + 1;
                                        }
                                    }

                                    // Builds the account grid model for this post. Its two float
                                    // fields give the period-end and period-start balances.
                                    localAccountGridModel = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.jw.bma, scope.Report.AppStorageUnit, TPrintEvalOfMaterialityAndRiskPlanning.axf(ref scope, post.Id), post.Id);
                                    // Balances are rounded to whole units with Math.Round's
                                    // default to-even rule before the Int64 conversion. For
                                    // example, 1234.5 becomes 1234 and 1235.5 becomes 1236.
                                    localFloat = (double)Convert.ToInt64(System.Math.Round(((TFloatMd)localAccountGridModel.GetModelWithAddress("periodendsum-floatedit")).Value));
                                    localFloat2 = (double)Convert.ToInt64(System.Math.Round(((TFloatMd)localAccountGridModel.GetModelWithAddress("periodstartsum-floatedit")).Value));
                                    // The setting is read from the materiality-and-risk planning
                                    // form for the first year. It is re-read for every post and
                                    // written into the shared view-unit field, so the view also
                                    // sees the latest value.
                                    localHideSetting = localModelManager.GetModelWithAddress("/root/years[1]/planning/" + MvPlanningUnit.TMvEvalOfMaterialityAndRiskPlanningModel.pd.brd.HardCodedFormId() + "/" + "hide-posts-without-balance");
                                    MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance = localHideSetting.ValueAsBoolean();
                                    // With hiding on, a post is printed only when at least one
                                    // rounded balance is non-zero. For example, end 0 and start 12
                                    // prints, while end 0 and start 0 is skipped together with its
                                    // claims and texts. With hiding off, every post is printed.
                                    if ((localFloat != 0d || localFloat2 != 0d) && MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance || !MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance)
                                    {
                                        {
                                            // Each column is placed relative to the cell ends of
                                            // the main frame. The name ends 2 units before the end
                                            // of cell 0, and the decimal-tabbed sums end 1 unit
                                            // before the ends of cells 1 and 2.
                                            scope.Report.TextPrint(CompDataUnit.TAccountConnections.GetVisualPostAndName(scope.Report.AppStorageUnit, post.Id), 1d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft, (double)(localTCyveviaRowFrame.get_Cells(0).EndPosition - 2));
                                            scope.Report.NumberPrint(localFloat, (double)(localTCyveviaRowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabDec, localTFormatFloat);
                                            scope.Report.NumberPrint(localFloat2, (double)(localTCyveviaRowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabDec, localTFormatFloat);
                                            scope.Report.TextPrint(TPostMd.MaterialityToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, post.Materiality, false), (double)(localTCyveviaRowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                            // An "X" marks a post that has a workpaper inherent
                                            // specific risk. Otherwise a blank is printed at the
                                            // same position, 11 units past the end of cell 3.
                                            if (TRisk_Frame.HasWorkpaperInherentSpecRisk(TRisk_Frame.hg.bjo, localGetGroupSortedFormList, post.Id))
                                            {
                                                scope.Report.TextPrint("X", (double)(localTCyveviaRowFrame.get_Cells(3).EndPosition + 1 + 10), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                            }
                                            else
                                            {
                                                scope.Report.TextPrint(" ", (double)(localTCyveviaRowFrame.get_Cells(3).EndPosition + 1 + 10), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                            }

                                            // The post-level inherent and control risk strings are
                                            // kept so that each claim's risks can be compared with
                                            // them below.
                                            localToStr = TPostMd.InherentRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, post.InherentRisk, false);
                                            localToStr2_2 = TPostMd.ControlRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, post.ControlRisk, false);
                                            // Inherent, control and combined risk start 1 unit
                                            // after the ends of cells 4, 5 and 6.
                                            scope.Report.TextPrint(TPostMd.InherentRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, post.InherentRisk, false), (double)(localTCyveviaRowFrame.get_Cells(4).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                            scope.Report.TextPrint(TPostMd.ControlRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, post.ControlRisk, false), (double)(localTCyveviaRowFrame.get_Cells(5).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                            scope.Report.TextPrint(TPostMd.CombinedRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, post.CombinedRisk, false), (double)(localTCyveviaRowFrame.get_Cells(6).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                            scope.Report.NewRow(TRowSpacing.rsTextRow, localTCyveviaRowFrame);
                                        }

                                        localAccountClaimList = post.AccountClaimList;
                                        // The claim section, including both evaluation texts, runs
                                        // only for posts that have at least one account claim.
                                        if (localAccountClaimList.Count > 0)
                                        {
                                            claimRowFrame = new TCyveviaRowFrame();
                                            try
                                            {
                                                // The claim frame has two columns: a 20-unit left
                                                // column matching the 20-unit indent used for claim
                                                // text, and a second column that reaches the right
                                                // margin.
                                                claimRowFrame.Columns = 2;
                                                claimRowFrame.get_Cells(0).EndPosition = 20;
                                                claimRowFrame.get_Cells(1).EndPosition = scope.Report.GlueToRightMargin();
                                                bUseGray = true;
                                                bShowRiskHeader = false;
                                                for (claimIndex = 0; claimIndex <= localAccountClaimList.Count - 1; claimIndex++)
                                                {
                                                    // A claim is considered only if its inherent or its
                                                    // control risk produces a non-empty string.
                                                    if (!string.IsNullOrEmpty(TPostMd.InherentRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, localAccountClaimList[claimIndex].InherentRisk, false)) || !string.IsNullOrEmpty(TPostMd.ControlRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, localAccountClaimList[claimIndex].ControlRisk, false)))
                                                    {
                                                        // Every claim of the post is compared with the
                                                        // post's own risks, not only the current one. Any
                                                        // mismatch sets bShowClaimRisks, which stays set for
                                                        // the remaining claims of this post. For example, if
                                                        // the post's inherent string is A and one claim's is
                                                        // B, every considered claim is listed.
                                                        for (compareIndex = 0; compareIndex <= localAccountClaimList.Count - 1; compareIndex++)
                                                        {
                                                            if ((localToStr ?? "") != (TPostMd.InherentRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, localAccountClaimList[compareIndex].InherentRisk, false) ?? "") || (localToStr2_2 ?? "") != (TPostMd.ControlRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, localAccountClaimList[compareIndex].ControlRisk, false) ?? ""))
                                                            {
                                                                bShowClaimRisks = true;
                                                            }
                                                        }

                                                        if (bShowClaimRisks)
                                                        {
                                                            if (!bShowRiskHeader)
                                                            {
                                                                // The risk sub-header uses caption string 10 and is
                                                                // printed only when the list has more than 10
                                                                // entries. It appears once per post, and the row
                                                                // advance happens either way.
                                                                if (localTStringList.Count > 10)
                                                                {
                                                                    scope.Report.TextPrint(localTStringList.get_Strings(10), 20d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTextBold), TTabAlignment.taTabLeft);
                                                                }

                                                                scope.Report.NewRow(TRowSpacing.rsTextRow, localTCyveviaRowFrame);
                                                                bShowRiskHeader = true;
                                                            }

                                                            // Claim rows alternate between gray level 5 and 0,
                                                            // starting with gray. The flip at the end happens
                                                            // for every considered claim, including those
                                                            // skipped by the reference check.
                                                            if (bUseGray)
                                                            {
                                                                claimRowFrame.get_Cells(1).GrayBackground = 5;
                                                            }
                                                            else
                                                            {
                                                                claimRowFrame.get_Cells(1).GrayBackground = 0;
                                                            }

                                                            localPostTypeItemRef = localAccountClaimList[claimIndex].PostTypeItemRef;
                                                            // The claim's caption text comes from the post type
                                                            // item model looked up by PostTypeItemRef.
                                                            localModelWithPostId = TAuditStepHandler.FindPostTypeItemModel(scope.Report.AppStorageUnit, post, localPostTypeItemRef, 1);
                                                            // Claims whose reference is "d8", "d10" or "d11"
                                                            // print no row.
                                                            if (localPostTypeItemRef != "d8" && localPostTypeItemRef != "d10" && localPostTypeItemRef != "d11")
                                                            {
                                                                // Keeping the caption and the two claim risks inside
                                                                // one no-break span keeps them together on one row.
                                                                // The risks are aligned under the post's inherent
                                                                // and control columns.
                                                                scope.Report.NoPgBreakBegin();
                                                                scope.Report.TextPrint(localModelWithPostId.Value, 20d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                                                scope.Report.TextPrint(TPostMd.InherentRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, localAccountClaimList[claimIndex].InherentRisk, false), (double)(localTCyveviaRowFrame.get_Cells(4).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                                                scope.Report.TextPrint(TPostMd.ControlRiskToStr(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(post) as TPostMd.fr, localAccountClaimList[claimIndex].ControlRisk, false), (double)(localTCyveviaRowFrame.get_Cells(5).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                                                scope.Report.NoPgBreakEnd();
                                                                scope.Report.NewRow(TRowSpacing.rsRow, claimRowFrame);
                                                            }

                                                            bUseGray = !bUseGray;
                                                        }
                                                    }
                                                }

                                                // The post's evaluation text is wrapped into lines
                                                // within the 20 and 170 bounds passed here. Nothing
                                                // is printed for empty text.
                                                localLongTextSplit = scope.Report.LongTextSplit(post.EvaluationText, 20d, 170d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable));
                                                try
                                                {
                                                    if (!localLongTextSplit.IsEmpty())
                                                    {
                                                        // The evaluation header uses caption string 9, needs
                                                        // more than 9 entries, and is printed at most once
                                                        // per post with a blank row before and after it.
                                                        if (localTStringList.Count > 9 && !bShowEvaluationHeader)
                                                        {
                                                            scope.Report.NewRow(TRowSpacing.rsTextRow);
                                                            scope.Report.TextPrint(localTStringList.get_Strings(9), 20d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTextBold), TTabAlignment.taTabLeft);
                                                            bShowEvaluationHeader = true;
                                                            scope.Report.NewRow(TRowSpacing.rsTextRow);
                                                        }

                                                        for (lineIndex = 0; lineIndex <= localLongTextSplit.Count - 1; lineIndex++)
                                                        {
                                                            scope.Report.TextPrint(localLongTextSplit.get_Items(lineIndex).JustGetText(), 20d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                                            // Each wrapped line advances using the claim frame,
                                                            // so the row keeps that frame's current cell
                                                            // shading.
                                                            scope.Report.NewRow(TRowSpacing.rsTextRow, claimRowFrame);
                                                        }
                                                    }
                                                }
                                                finally
                                                {
                                                    // FreeAndNil takes an object by ref, so the split is
                                                    // copied to an object local, freed and cleared
                                                    // there, then copied back. This leaves
                                                    // localLongTextSplit null.
                                                    localFreedTextSplit = localLongTextSplit;
                                                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref localFreedTextSplit);
                                                    localLongTextSplit = localFreedTextSplit as TMemoLines;
                                                }

                                                // Each claim's evaluation text is wrapped within
                                                // narrower bounds (20 and 140) than the post text.
                                                // Claims with empty text print nothing.
                                                for (textClaimIndex = 0; textClaimIndex <= localAccountClaimList.Count - 1; textClaimIndex++)
                                                {
                                                    localLongTextSplit = scope.Report.LongTextSplit(localAccountClaimList[textClaimIndex].EvaluationText, 20d, 140d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable));
                                                    try
                                                    {
                                                        if (!localLongTextSplit.IsEmpty())
                                                        {
                                                            // The claim-evaluation header uses caption string
                                                            // 16, needs more than 16 entries, and is printed
                                                            // before the first non-empty claim text of each
                                                            // post.
                                                            if (localTStringList.Count > 16 && !bShowClaimEvaluationHeader)
                                                            {
                                                                scope.Report.NewRow(TRowSpacing.rsRow, (TCyveviaRowFrame)null);
                                                                scope.Report.TextPrint(localTStringList.get_Strings(16), 20d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTextBold), TTabAlignment.taTabLeft);
                                                                bShowClaimEvaluationHeader = true;
                                                                scope.Report.NewRow(TRowSpacing.rsRow, (TCyveviaRowFrame)null);
                                                            }

                                                            for (lineIndex = 0; lineIndex <= localLongTextSplit.Count - 1; lineIndex++)
                                                            {
                                                                scope.Report.TextPrint(localLongTextSplit.get_Items(lineIndex).JustGetText(), 20d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.taTable), TTabAlignment.taTabLeft);
                                                                scope.Report.NewRow(TRowSpacing.rsTextRow, claimRowFrame);
                                                            }
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        localFreedTextSplit = localLongTextSplit;
                                                        Borland.Vcl.Units.SysUtils.FreeAndNil(ref localFreedTextSplit);
                                                        localLongTextSplit = localFreedTextSplit as TMemoLines;
                                                    }
                                                }
                                            }
                                            finally
                                            {
                                                // The claim frame belongs to this post's claim
                                                // section and is freed here. The evaluation-header
                                                // flag is cleared again in the same step.
                                                claimRowFrame.Free();
                                                bShowEvaluationHeader = false;
                                            }
                                        }
                                    }
                                }

                                // A separator line of height 6 follows every post, including posts
                                // filtered out above.
                                scope.Report.NewRow(TRowSpacing.rsLine, 6, localTCyveviaRowFrame);
                            }
                            finally
                            {
                                scope.Report.NoPgBreakEnd();
                            }
                        }

                        // A closing line ends the table after the last post.
                        scope.Report.NewRow(TRowSpacing.rsLine, 6);
                    }
                    finally
                    {
                        localTCyveviaRowFrame.Free();
                        localTFormatFloat.Free();
                    }
                }
                // A null FPrintStrings means the list came from ReadPrintStrings and belongs to
                // this call, so it is freed here. A cached list is left alone.
                if (TPrintEvalOfMaterialityAndRiskPlanning.FPrintStrings == null)
                {
                    localTStringList.Free();
                }
            }

            public override void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                // Clearing the cache makes PrintBodyContent read its caption strings afresh and
                // free them when it finishes.
                TPrintEvalOfMaterialityAndRiskPlanning.FPrintStrings = null;
                TMd l = Report.MM.GetModelWithAddress(MvFormItemMd.GetMvAddress());
                // If no model exists at the form's address, neither the headline nor the body is
                // printed.
                if (l != null)
                {
                    Report.PrintHeadline(MvFormItemMd.Caption, MvFormItemMd);
                    Report.NewRow(TRowSpacing.rsTextRow);
                    bre.PrintBodyContent(MvFormItemMd.GetMvAddress(), MvFormItemMd, Report);
                }
            }
        }
    }

    [TUnitName("PrintPlanningUnit")]
    public partial class TPrintEvalEmphasisAndMethodPlanning : TAuditMvPrintout
    {
        /// <summary>
        /// Metaclass for the emphasis-and-method printout: it builds instances and prints the body.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ph : TAuditMvPrintout.gm
        {
            public ph()
            {
                FInstanceTypeHandle = typeof(TPrintEvalEmphasisAndMethodPlanning).TypeHandle;
                FClassParent = TAuditMvPrintout.gm.biu;
            }

            static ph()
            {
                brh = new TPrintEvalEmphasisAndMethodPlanning.ph();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintEvalEmphasisAndMethodPlanning).TypeHandle);
            }

            /// <summary>
            /// The memo's caption is the first string loaded from
            /// EvalEmphasisAndMethodPlanning.txt, and its body is the form's
            /// evaluation-emphasis-text value.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                TStringList printStrings;
                string emphasisText = ((TStrMd)Report.MM.GetModelWithAddress(BasicAddress + "/" + "evaluation-emphasis-text")).Value;
                printStrings = new TStringList();
                try
                {
                    // The memo is printed only if the caption file loads and the emphasis text is
                    // non-empty. The string list is freed in either case.
                    if (AuditPrint.Units.AuditPrint.FillStringListFromFile(printStrings, "EvalEmphasisAndMethodPlanning.txt") && !string.IsNullOrEmpty(emphasisText))
                    {
                        Report.PrintMemo(printStrings.get_Strings(0), emphasisText);
                    }
                }
                finally
                {
                    printStrings.Free();
                }

                // The attachment list is printed even when the memo was skipped.
                Report.PrintAttachmentList(MvFormItemMd);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // The new printout receives the report name, storage unit, form metadata and form
                // address unchanged.
                return new TPrintEvalEmphasisAndMethodPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }
}
