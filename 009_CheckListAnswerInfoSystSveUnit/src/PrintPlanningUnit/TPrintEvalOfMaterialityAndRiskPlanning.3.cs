/*
 * Prints the materiality and risk evaluation table: each audit post gets a row with name, end and
 * start balances, materiality, a mark column and inherent, control and combined risks, then
 * optional claim risk rows and wrapped evaluation texts. PrintNoPageBreakReportPart prints a
 * headline and then calls PrintBodyContent on cag, which the static vd constructor fills. Caption
 * strings come from the static FPrintStrings list or from ReadPrintStrings. The static view flags
 * ShowEssentialPost and HideRowsWithoutBalance decide which posts get rows.
 */
namespace PrintPlanningUnit {
	using AuditBaseUnit;
	using AuditPrint;
	using AuditStorageUnit;
	using BaseAppStorageUnit;
	using Borland.Vcl;
	using Borland.Vcl.Samples;
	using Borland.Vcl.Units;
	using CheckoutUnit;
	using CompDataUnit;
	using FormatListUnit;
	using MemoTextSplitUnit;
	using CyveviaRowFrameUnit;
	using MvAuditStepModelsUnit;
	using MvCompanyDescriptionUnit;
	using MvModelUnit;
	using MvNavigationTreeUnit;
	using MvPlanningUnit;
	using MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit;
	using MvRoutineDescriptionUnit;
	using MvUtilsUnit;
	using ReportTypesUnit;
	using RiskFrameUnit;
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	[Borland.Delphi.TUnitNameAttribute("PrintPlanningUnit")]
	public partial class TPrintEvalOfMaterialityAndRiskPlanning : TAuditMvPrintout {
		#region constructor
		public TPrintEvalOfMaterialityAndRiskPlanning(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) {
			{
			}
		}
		#endregion
		#region Overrides
		[CLSCompliant(false), ComVisible(false)]
		public class vd : AuditPrint.TAuditMvPrintout.fe {
			#region ClassInfo
			/// <summary>
			/// Binds this class-info object to TPrintEvalOfMaterialityAndRiskPlanning and sets
			/// fe.bkp as its parent.
			/// </summary>
			public vd() {
				FInstanceTypeHandle = typeof(TPrintEvalOfMaterialityAndRiskPlanning).TypeHandle;
				FClassParent = AuditPrint.TAuditMvPrintout.fe.bkp;
			}
			/// <summary>
			/// Creates the shared cag instance, then forces the report class's static constructor
			/// to run.
			/// </summary>
			static vd() {
				cag = new TPrintEvalOfMaterialityAndRiskPlanning.vd();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintEvalOfMaterialityAndRiskPlanning).TypeHandle);
			}
			#endregion
			#region Overrides
			/// <summary>
			/// Returns a new report built from the same four arguments that the constructor passes
			/// on to the base class.
			/// </summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) {
				return new TPrintEvalOfMaterialityAndRiskPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
			#endregion
			#region PrintBodyContent
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
				// k carries Report and is later passed by ref to bct together with each post id.
				cb k = default(cb);
				k.Report = Report;
				{
					TPostMd Post;
					MvAuditStepModelsUnit.TPostMd.gp PostClass;
					int iCell;
					TCyveviaRowFrame TableFrame;
					int iPost;
					double PeriodEndSum;
					double PeriodStartSum;
					int iClaim;
					int iOther;
					int iLine;
					PostConnectionUnit.ISortedFormMdGroupList GroupSortedFormInfo;
					bool bShadePostRow;
					int Gray;
					TAccountClaimList AccountClaimList;
					string PostTypeItemRef;
					TShortStrMd PostItem;
					MemoTextSplitUnit.TMemoLines TextLines;
					object TextLinesObj;
					TCyveviaRowFrame CfCells;
					TAuditStorageUnit AppStorageUnit = default(TAuditStorageUnit);
					bool bColorBackground, bRisksPainted, bEvalTextPainted, bClaimsPainted, bHasClonedClaims;
					string InherentRiskStr;
					string ControlRiskStr;
					bool bHideRows;
					TStringList EvalSubItems;
					TFormatFloat FormatF;
					TModelManager Mm;
					TMateriality Materiality;
					TMd SeparatePostTable;
					TMd AccountGrid;
					TMd HidePostsWithoutBalance;
					// The storage unit comes from the form item model; its ModelManager answers
					// the per-post lookup of the hide-posts flag.
					AppStorageUnit = (TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd);
					Mm = AppStorageUnit.ModelManager;
					// Number format shared by both balance columns and freed in the outer finally.
					FormatF = new FormatListUnit.TFormatFloat(CyveviaFormattingUnit.TShowZero.szNever, CyveviaFormattingUnit.TShowThousandOptions.MultipleOf1000Sep, "", false, CyveviaFormattingUnit.TDecimalSeparator.dsAuto, 0, 0, FormatListUnit.TFormatFloat.__nee0afb030fe0274152779b8c.ffDefault);
					// Reuses FPrintStrings when set; otherwise ReadPrintStrings supplies a list
					// that is freed after the table.
					if (TPrintEvalOfMaterialityAndRiskPlanning.FPrintStrings != null) {
						EvalSubItems = TPrintEvalOfMaterialityAndRiskPlanning.FPrintStrings;
					} else {
						TPrintEvalOfMaterialityAndRiskPlanning.ReadPrintStrings(this, out EvalSubItems);
					}
					TableFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
					try {
						// The frame is set up before any row because every column offset below is
						// read from its cell EndPositions.
						TPrintEvalOfMaterialityAndRiskPlanning.InitTableFrameNoPageBreak(this, TableFrame, k.Report);
						TPrintEvalOfMaterialityAndRiskPlanning.PrintTableHeaderNoPageBreak(this, k.Report, EvalSubItems);
						k.Report.IsPrintingTable = true;
						GroupSortedFormInfo = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.ho.bmz, k.Report.AppStorageUnit);
						SeparatePostTable = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(k.Report.AppStorageUnit, 1);
						bShadePostRow = false;
						for (iPost = 0; iPost < SeparatePostTable.ModelCount(); iPost++) {
							// Each post's rows sit in a no-page-break block whose end is in the
							// finally, so it is closed even when printing the post throws.
							k.Report.NoPgBreakBegin();
							try {
								bEvalTextPainted = false;
								bClaimsPainted = false;
								// Reset for every post, so each caption below prints at most once
								// per post.
								bHasClonedClaims = false;
								Post = (TPostMd)SeparatePostTable.GetModel(iPost);
								// PostClass feeds every materiality and risk string conversion
								// below; the as-cast yields null instead of throwing on a type
								// mismatch.
								PostClass = Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(Post) as MvAuditStepModelsUnit.TPostMd.gp;
								Materiality = Post.Materiality;
								// && binds tighter than ||: with ShowEssentialPost on, only mtHigh
								// posts get rows; with it off, every post does.
								if (Materiality == TMateriality.mtHigh && MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.ShowEssentialPost || !MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.ShowEssentialPost) {
									if (bShadePostRow) {
										Gray = 10;
									} else {
										Gray = 0;
									}
									// All eight cells get the same gray level before the post row
									// prints.
									for (iCell = 0; iCell < 8; iCell++) {
										TableFrame.get_Cells(iCell).GrayBackground = Gray;
									}
									// Builds the account grid for this post; its two float models
									// supply the balances below.
									AccountGrid = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.lk.bqr, k.Report.AppStorageUnit, TPrintEvalOfMaterialityAndRiskPlanning.bct(ref k, Post.Id), Post.Id);
									// Balances become whole numbers through a checked long
									// conversion, so a value beyond the long range throws
									// OverflowException; Math.Round rounds halves to even, e.g.
									// 1234.5 gives 1234 and 1235.5 gives 1236.
									PeriodEndSum = (double)checked((long)System.Math.Round(((TFloatMd)AccountGrid.GetModelWithAddress("periodendsum-floatedit")).Value));
									PeriodStartSum = (double)checked((long)System.Math.Round(((TFloatMd)AccountGrid.GetModelWithAddress("periodstartsum-floatedit")).Value));
									// The hide flag is read again for every post and copied into
									// the static view flag that the next condition tests.
									HidePostsWithoutBalance = Mm.GetModelWithAddress("/root/years[1]/planning/" + MvPlanningUnit.TMvEvalOfMaterialityAndRiskPlanningModel.rs.bwv.HardCodedFormId() + "/" + "hide-posts-without-balance");
									bHideRows = HidePostsWithoutBalance.ValueAsBoolean();
									MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance = bHideRows;
									// With HideRowsWithoutBalance set, a post prints only if one
									// of its balances is non-zero, e.g. end 0 and start 1234 still
									// prints; with it clear, every post prints.
									if ((PeriodEndSum != 0 || PeriodStartSum != 0) && MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance || !MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance) {
										// Column positions come from the frame: name ends 2 before
										// cell 0's end, numbers right-align 1 before the ends of
										// cells 1 and 2, and text columns start 1 after a cell's
										// end.
										k.Report.TextPrint(CompDataUnit.TAccountConnections.GetVisualPostAndName(k.Report.AppStorageUnit, Post.Id), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft, (double)(TableFrame.get_Cells(0).EndPosition - 2));
										k.Report.NumberPrint(PeriodEndSum, (double)(TableFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignRight, FormatF);
										k.Report.NumberPrint(PeriodStartSum, (double)(TableFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignRight, FormatF);
										k.Report.TextPrint(MvAuditStepModelsUnit.TPostMd.MaterialityToStr(PostClass, Post.Materiality, false), (double)(TableFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
										// An X or a blank goes 11 past cell 3's end, chosen by
										// HasWorkpaperInherentSpecRisk for the post's id.
										if (RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(RiskFrameUnit.TRisk_Frame.hb.bmm, GroupSortedFormInfo, Post.Id)) {
											k.Report.TextPrint("X", (double)(TableFrame.get_Cells(3).EndPosition + 1 + 10), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
										} else {
											k.Report.TextPrint(" ", (double)(TableFrame.get_Cells(3).EndPosition + 1 + 10), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
										}
										// The post's own risk strings are kept so each claim's
										// risks can be compared with them.
										InherentRiskStr = MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(PostClass, Post.InherentRisk, false);
										ControlRiskStr = MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(PostClass, Post.ControlRisk, false);
										k.Report.TextPrint(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(PostClass, Post.InherentRisk, false), (double)(TableFrame.get_Cells(4).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
										k.Report.TextPrint(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(PostClass, Post.ControlRisk, false), (double)(TableFrame.get_Cells(5).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
										k.Report.TextPrint(MvAuditStepModelsUnit.TPostMd.CombinedRiskToStr(PostClass, Post.CombinedRisk, false), (double)(TableFrame.get_Cells(6).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
										k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, TableFrame);
										AccountClaimList = Post.AccountClaimList;
										// Claim rows, the post evaluation text and claim texts
										// appear only when the post has at least one claim.
										if (AccountClaimList.Count > 0) {
											CfCells = new CyveviaRowFrameUnit.TCyveviaRowFrame();
											try {
												// Claim rows use a two-column frame: up to position
												// 20, then up to the right margin.
												CfCells.Columns = 2;
												CfCells.get_Cells(0).EndPosition = 20;
												CfCells.get_Cells(1).EndPosition = k.Report.GlueToRightMargin();
												bColorBackground = true;
												bRisksPainted = false;
												for (iClaim = 0; iClaim < AccountClaimList.Count; iClaim++) {
													// A claim is considered only if its inherent or its
													// control risk string is non-empty.
													if (MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(PostClass, AccountClaimList[iClaim].InherentRisk, false) != "" || MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(PostClass, AccountClaimList[iClaim].ControlRisk, false) != "") {
														// bHasClonedClaims becomes true when any claim's
														// risk strings differ from the post's; it stays true
														// for the rest of this post's claims.
														for (iOther = 0; iOther < AccountClaimList.Count; iOther++) {
															if (InherentRiskStr != MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(PostClass, AccountClaimList[iOther].InherentRisk, false) || ControlRiskStr != MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(PostClass, AccountClaimList[iOther].ControlRisk, false)) {
																bHasClonedClaims = true;
															}
														}
														if (bHasClonedClaims) {
															// The caption at index 10 prints once, before the
															// first claim row, and only when the list holds more
															// than ten entries.
															if (!bRisksPainted) {
																if (EvalSubItems.Count > 10) {
																	k.Report.TextPrint(EvalSubItems.get_Strings(10), 20.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRiskCaption), ReportTypesUnit.TTabAlignment.taAlignLeft);
																}
																k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, TableFrame);
																bRisksPainted = true;
															}
															// The second cell alternates between gray 5 and 0;
															// the toggle below also runs for skipped refs, so
															// claims A, B, C get 5, 0, 5 even if B has no row.
															if (bColorBackground) {
																CfCells.get_Cells(1).GrayBackground = 5;
															} else {
																CfCells.get_Cells(1).GrayBackground = 0;
															}
															PostTypeItemRef = AccountClaimList[iClaim].PostTypeItemRef;
															PostItem = MvAuditStepModelsUnit.TAuditStepHandler.FindPostTypeItemModel(k.Report.AppStorageUnit, Post, PostTypeItemRef, 1);
															// Claims with any of these three PostTypeItemRef
															// values get no row of their own.
															if (PostTypeItemRef != "d8" && PostTypeItemRef != "d10" && PostTypeItemRef != "d11") {
																// The nested block keeps a claim's name and risk
																// texts on the same page.
																k.Report.NoPgBreakBegin();
																k.Report.TextPrint(PostItem.Value, 20.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
																k.Report.TextPrint(MvAuditStepModelsUnit.TPostMd.InherentRiskToStr(PostClass, AccountClaimList[iClaim].InherentRisk, false), (double)(TableFrame.get_Cells(4).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
																k.Report.TextPrint(MvAuditStepModelsUnit.TPostMd.ControlRiskToStr(PostClass, AccountClaimList[iClaim].ControlRisk, false), (double)(TableFrame.get_Cells(5).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
																// The end call sits inside the if, paired with the begin.
																k.Report.NoPgBreakEnd();
																k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, CfCells);
															}
															bColorBackground = !bColorBackground;
														}
													}
												}
												// The post's evaluation text is split between
												// positions 20 and 170, printed on CfCells rows
												// under the index 9 caption.
												TextLines = k.Report.LongTextSplit(Post.EvaluationText, 20.0, 170.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), false);
												try {
													if (!TextLines.IsEmpty()) {
														if (EvalSubItems.Count > 9 && !bEvalTextPainted) {
															k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin);
															k.Report.TextPrint(EvalSubItems.get_Strings(9), 20.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRiskCaption), ReportTypesUnit.TTabAlignment.taAlignLeft);
															bEvalTextPainted = true;
															k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin);
														}
														for (iLine = 0; iLine < TextLines.Count; iLine++) {
															k.Report.TextPrint(TextLines.get_Items(iLine).JustGetText(), 20.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
															k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, CfCells);
														}
													}
												} finally {
													// FreeAndNil takes a ref object, so the list passes
													// through an object variable and TextLines ends up
													// null after the free.
													TextLinesObj = TextLines;
													Borland.Vcl.Units.SysUtils.FreeAndNil(ref TextLinesObj);
													TextLines = TextLinesObj as MemoTextSplitUnit.TMemoLines;
												}
												// A second pass prints each claim's evaluation text
												// in a narrower 140 width, under the index 16
												// caption printed once with normal spacing and no
												// frame.
												for (iClaim = 0; iClaim < AccountClaimList.Count; iClaim++) {
													TextLines = k.Report.LongTextSplit(AccountClaimList[iClaim].EvaluationText, 20.0, 140.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), false);
													try {
														if (!TextLines.IsEmpty()) {
															if (EvalSubItems.Count > 16 && !bClaimsPainted) {
																k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
																k.Report.TextPrint(EvalSubItems.get_Strings(16), 20.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaRiskCaption), ReportTypesUnit.TTabAlignment.taAlignLeft);
																bClaimsPainted = true;
																k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
															}
															for (iLine = 0; iLine < TextLines.Count; iLine++) {
																k.Report.TextPrint(TextLines.get_Items(iLine).JustGetText(), 20.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afaNormal), ReportTypesUnit.TTabAlignment.taAlignLeft);
																k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin, CfCells);
															}
														}
													} finally {
														TextLinesObj = TextLines;
														Borland.Vcl.Units.SysUtils.FreeAndNil(ref TextLinesObj);
														TextLines = TextLinesObj as MemoTextSplitUnit.TMemoLines;
													}
												}
											} finally {
												// Frees the claim frame even if printing throws.
												CfCells.Free();
												bEvalTextPainted = false;
											}
										}
									}
								}
								// A spacer row of 6 follows every post, including posts filtered
								// out above, since it sits outside both conditions.
								k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, TableFrame);
							} finally {
								k.Report.NoPgBreakEnd();
							}
						}
						// One more spacer row, without a frame, closes the table after the last
						// post.
						k.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6);
					} finally {
						TableFrame.Free();
						((FormatListUnit.TFormatFieldData)(FormatF)).Free();
					}
					// Only a list read through ReadPrintStrings is freed here; one taken from
					// FPrintStrings is left alone.
					if (TPrintEvalOfMaterialityAndRiskPlanning.FPrintStrings == null) {
						EvalSubItems.Free();
					}
				}
			}
			#endregion
			#region PrintNoPageBreakReportPart
			public override void PrintNoPageBreakReportPart(MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
				// Clearing FPrintStrings sends PrintBodyContent down its ReadPrintStrings branch.
				TPrintEvalOfMaterialityAndRiskPlanning.FPrintStrings = null;
				MvModelUnit.TMd Model;
				Model = Report.MM.GetModelWithAddress(MvFormItemMd.GetMvAddress());
				// Headline and body print only when a model exists at the form item's address;
				// otherwise nothing is printed.
				if (Model != null) {
					Report.PrintHeadline(MvFormItemMd.Caption, MvFormItemMd);
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsThin);
					// The body runs on the shared cag instance, with the form's address as its
					// base address.
					cag.PrintBodyContent(MvFormItemMd.GetMvAddress(), MvFormItemMd, Report);
				}
			}
			#endregion
		}
		#endregion
	}
}
