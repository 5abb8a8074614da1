/*
 * Prints the evaluation of materiality and risk planning table: a wrapped column header, then one
 * row per audit post with rounded period sums and its materiality and risk ratings, followed by
 * the post's account claims and evaluation texts. Captions come from a text file of print strings.
 * They are held in the static FPrintStrings when the constructor reads them, or read into a local
 * list that the body printer frees itself when FPrintStrings is null. Header and body share the
 * eight-column layout from InitTableFrameNoPageBreak, and Header reprints the column header on
 * each new page once IsPrintingTable is set. Each post is wrapped in its own no-page-break block.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using BaseAppStorageUnit;
using FormatListUnit;
using MvModelUnit;
using MvAuditStepModelsUnit;
using MvUtilsUnit;
using CompDataUnit;
using AccountUnit;
using AuditStorageUnit;
using AuditPrint;
using AuditPrint.Units;
using static AuditPrint.Units.AuditPrint;
using MvCompanyDescriptionUnit;
using MvRoutineDescriptionUnit;
using MvPlanningUnit;
using Cyvevia.Security;
using RendableReportUnit;
using System.Runtime.CompilerServices;
using CyveviaRowFrameUnit;
using MemoTextSplitUnit;
using CyveviaFormattingUnit;
using ReportTypesUnit;
using MvNavigationTreeUnit;
using BaseAppStorageUnit.Units;
using FormatListUnit.Units;
using MvModelUnit.Units;
using AuditStorageUnit.Units;
using CyveviaFormattingUnit.Units;
using RiskFrameUnit;
using PostConnectionUnit;

namespace PrintPlanningUnit
{
	public partial class TPrintEvalOfMaterialityAndRiskPlanning : TAuditMvPrintout
	{
		/// <summary>
		/// An indentation of 20, the same value as the literal 0x14 used for claim and evaluation
		/// text.
		/// </summary>
		internal const byte cPosIndentation = 0x14;

		/// <summary>
		/// Shared by every instance: the constructor fills it and Destroy frees it, while
		/// PrintNoPageBreakReportPart clears it. Entries 9, 10, 16 to 23 and 26 are used as
		/// captions.
		/// </summary>
		internal static TStringList /* of String */ FPrintStrings;

		/// <summary>
		/// Walks the audit post list in order and prints one table row per post that passes the
		/// materiality and balance filters. For posts with account claims it then prints claims
		/// whose risks differ from the post, the post's evaluation text and each claim's evaluation
		/// text. Self is only passed on to helpers that do not read it.
		/// </summary>
		internal static void PrintBodyContentToReport(TClassRef Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TReportContext Context;
			Context.Report = Report;
			TPostMd APostMd;
			int I;
			TCyveviaRowFrame RowFrame;
			int LItemIndex;
			int LItemIndex2;
			int LItem;
			int LClaimIndex;
			TModelManager LModelManager;
			double LSumRow0;
			double LSumRow1;
			bool LPrintingPart;
			bool LPrintingPart2;
			bool LIsPrintingPost;
			bool LClaimHeadingPrinted;
			bool LShortCount;
			bool LHideRowsWithoutBalances;
			bool IsRowShaded;
			int LShadeTwo;
			string LInherent;
			string LControl;
			string LTypeItemRef;
			TShortStrMd LShortStrMd;
			TMd PostList;
			TMd LRowModel;
			ISortedFormMdGroupList SortedFormMdGroupList;
			TAccountClaimList PostAccountClaimList;
			TCyveviaRowFrame NestedRowFrame;
			TMemoLines LMemoLines1;
			TStringList LPrintStrings;
			// The storage unit comes from the form item's model; its model manager later supplies
			// the hide-posts-without-balance flag.
			AuditStorageUnit.TAuditStorageUnit LStorageUnit = ((AuditStorageUnit.TAuditStorageUnit) (TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd)));
			LModelManager = LStorageUnit.ModelManager;
			// Shared by both sum columns and freed in the outermost finally.
			TFormatFloat FormatFloat = new TFormatFloat(TShowZero.szShowZero, TShowThousandOptions.SP, "", 
				false, TDecimalSeparator.dsDefault, 0, 0);
			// Uses the shared strings when the constructor has loaded them; otherwise reads a
			// private list that is freed at the end of this method.
			if (FPrintStrings != null)
			{
				LPrintStrings = FPrintStrings;
			}
			else
			{
				ReadPrintStrings(Self, out LPrintStrings);
			}
			try
			{
				RowFrame = new TCyveviaRowFrame();
				try
				{
					InitTableFrameNoPageBreak(Self, RowFrame, Context.Report);
					PrintTableHeaderNoPageBreak(Self, Context.Report, LPrintStrings);
					// Set before any post prints, so Header repeats the column header on every
					// page the table continues onto.
					Context.Report.IsPrintingTable = true;
					SortedFormMdGroupList = TMvCompanyDescriptionModel.GetGroupSortedFormList(Context.Report.AppStorageUnit);
					PostList = TAuditStepHandler.FindAuditPostList(Context.Report.AppStorageUnit, TAuditListKind.alTemplateType);
					LShortCount = false;
					for (LItemIndex = 0; LItemIndex <= PostList.ModelCount() - 1; LItemIndex++)
					{
						// Each post, with its claims and texts, forms one no-page-break block; the
						// finally closes it even when a print call throws.
						Context.Report.NoPgBreakBegin();
						try
						{
							LPrintingPart = false;
							LPrintingPart2 = false;
							LIsPrintingPost = false;
							APostMd = ((TPostMd) (PostList.GetModel(LItemIndex)));
							// When the view's essential-posts option is on, only posts of high
							// materiality print; when it is off, every post passes.
							if (((APostMd.Materiality == TMateriality.mtHigh) && (MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.ShowEssentialPost)) || (!MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.ShowEssentialPost))
							{
								// LShortCount is set false before the loop, so every main-row cell
								// here gets shade 0.
								if (LShortCount)
								{
									LShadeTwo = 10;
								}
								else
								{
									LShadeTwo = 0;
								}
								for (I = 0; I <= RowFrame.Columns - 1; I++)
								{
									RowFrame.Cells[I].GrayBackground = LShadeTwo;
								}
								LSumRow0 = 0;
								LSumRow1 = 0;
								LRowModel = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.ic.brp, Context.Report.AppStorageUnit, GetAccountTypeSet(ref Context, APostMd.Id), APostMd.Id);
								// Both totals come from the account grid model built for the
								// post's account set and are rounded to whole numbers. For
								// example, 1234.5 becomes 1234 under Math.Round's default
								// round-half-to-even.
								LSumRow0 = Math.Round(((TFloatMd) (LRowModel.GetModelWithAddress("periodendsum-floatedit"))).Value);
								LSumRow1 = Math.Round(((TFloatMd) (LRowModel.GetModelWithAddress("periodstartsum-floatedit"))).Value);
								// Reads the form's hide-posts-without-balance flag for the first
								// year and copies it into the view unit's static flag, which the
								// condition below reads back.
								LHideRowsWithoutBalances = LModelManager.GetModelWithAddress("/root/years[1]/planning/" + TMvEvalOfMaterialityAndRiskPlanningModel.rz.cbf.HardCodedFormId() + "/" + "hide-posts-without-balance").ValueAsBoolean();
								MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance = LHideRowsWithoutBalances;
								// With hiding on, a post prints only if either rounded sum is
								// nonzero. For example, sums of 0 and 0.4 both round to 0, so the
								// post is skipped. With hiding off, every post prints.
								if ((((LSumRow0 != 0) || (LSumRow1 != 0)) && (MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance)) || (!MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.Units.MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit.HideRowsWithoutBalance))
								{
									// The name runs from 2 to 4 before cell 0's end. The two sums
									// are right-aligned 2 before the ends of cells 1 and 2. Each
									// rating starts 2 after the end of the preceding cell.
									Context.Report.TextPrint(TAccountConnections.GetVisualPostAndName(Context.Report.AppStorageUnit, APostMd.Id), 2, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, (double) (RowFrame.Cells[0].EndPosition - 4))
										;
									Context.Report.NumberPrint(LSumRow0, (double) (RowFrame.Cells[1].EndPosition - 2), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, FormatFloat)
										;
									Context.Report.NumberPrint(LSumRow1, (double) (RowFrame.Cells[2].EndPosition - 2), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, FormatFloat)
										;
									Context.Report.TextPrint(TPostMd.MaterialityToStr(TPostMd.hp.Instance, APostMd.Materiality), (double) (RowFrame.Cells[2].EndPosition + 2), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
										;
									// An X marks posts whose workpapers carry a specific inherent
									// risk; otherwise a blank is printed at the same spot, 12 past
									// cell 3's end.
									if (RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(SortedFormMdGroupList, APostMd.Id))
									{
										Context.Report.TextPrint("X", (double) (RowFrame.Cells[3].EndPosition + 2 + 10), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
											;
									}
									else
									{
										Context.Report.TextPrint(" ", (double) (RowFrame.Cells[3].EndPosition + 2 + 10), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
											;
									}
									// Kept as text so each claim's ratings can be compared with
									// the post's below.
									LInherent = TPostMd.InherentRiskToStr(TPostMd.hp.Instance, APostMd.InherentRisk);
									LControl = TPostMd.ControlRiskToStr(TPostMd.hp.Instance, APostMd.ControlRisk);
									Context.Report.TextPrint(TPostMd.InherentRiskToStr(TPostMd.hp.Instance, APostMd.InherentRisk), (double) (RowFrame.Cells[4].EndPosition + 2), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
										;
									Context.Report.TextPrint(TPostMd.ControlRiskToStr(TPostMd.hp.Instance, APostMd.ControlRisk), (double) (RowFrame.Cells[5].EndPosition + 2), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
										;
									Context.Report.TextPrint(TPostMd.CombinedRiskToStr(TPostMd.hp.Instance, APostMd.CombinedRisk), (double) (RowFrame.Cells[6].EndPosition + 2), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
										;
									Context.Report.NewRow(TRowSpacing.rsNormal, RowFrame);
									PostAccountClaimList = APostMd.AccountClaimList;
									// Claims, the post's evaluation text and the claim texts are
									// printed only for posts that have at least one claim.
									if (PostAccountClaimList.Count > 0)
									{
										// Two columns for claim lines: a 20-unit indent, then text
										// out to the right margin.
										NestedRowFrame = new TCyveviaRowFrame();
										try
										{
											NestedRowFrame.Columns = 2;
											NestedRowFrame.Cells[0].EndPosition = 20;
											NestedRowFrame.Cells[1].EndPosition = Context.Report.GlueToRightMargin();
											IsRowShaded = true;
											LClaimHeadingPrinted = false;
											int stop10;
											for (LItemIndex2 = 0, stop10 = PostAccountClaimList.Count - 1; LItemIndex2 <= stop10; LItemIndex2++)
											{
												// A claim is considered only if its inherent or
												// control rating converts to non-empty text.
												if ((!(0 == ("".CompareTo(TPostMd.InherentRiskToStr(TPostMd.hp.Instance, PostAccountClaimList[LItemIndex2].InherentRisk))))) || (!(0 == ("".CompareTo(TPostMd.ControlRiskToStr(TPostMd.hp.Instance, PostAccountClaimList[LItemIndex2].ControlRisk))))))
												{
													int stop11;
													// Scans all claims, not only the current one, and
													// sets the flag if any claim's rating differs from
													// the post's. The flag is reset only per post, so
													// once set it stays set for the remaining claims.
													for (LItem = 0, stop11 = PostAccountClaimList.Count - 1; LItem <= stop11; LItem++)
													{
														if ((0 != (LInherent.CompareTo(TPostMd.InherentRiskToStr(TPostMd.hp.Instance, PostAccountClaimList[LItem].InherentRisk))))
															|| (0 != (LControl.CompareTo(TPostMd.ControlRiskToStr(TPostMd.hp.Instance, PostAccountClaimList[LItem].ControlRisk)))))
														{
															LIsPrintingPost = true;
														}
													}
													if (LIsPrintingPost)
													{
														if (!(LClaimHeadingPrinted))
														{
															// The count check guards against a short strings
															// file; this caption prints once per post, before
															// the first claim line.
															if (LPrintStrings.Count > 10)
															{
																Context.Report.TextPrint(LPrintStrings[10], 0x14, CnvFontAlias(TAuditFontAlias.faBold3), TTabAlignment.taLeft)
																	;
															}
															Context.Report.NewRow(TRowSpacing.rsNormal, RowFrame);
															LClaimHeadingPrinted = true;
														}
														// Shading alternates between 5 and 0 over the claims
														// considered. The toggle also runs for the unprinted
														// d8, d10 and d11 claims. For example, for claims
														// d1, d8, d2, both d1 and d2 print shaded.
														if (IsRowShaded)
														{
															NestedRowFrame.Cells[1].GrayBackground = 5;
														}
														else
														{
															NestedRowFrame.Cells[1].GrayBackground = 0;
														}
														LTypeItemRef = PostAccountClaimList[LItemIndex2].PostTypeItemRef;
														// Looks up the claim's display text by its type item
														// reference.
														LShortStrMd = TAuditStepHandler.FindPostTypeItemModel(Context.Report.AppStorageUnit, APostMd, LTypeItemRef, 1);
														// This block is opened and closed only inside the
														// branch below. The claims d8, d10 and d11 do not
														// open it.
														if ((0 != string.CompareOrdinal(LTypeItemRef, "d8")) && (0 != string.CompareOrdinal(LTypeItemRef, "d10")) && (0 != string.CompareOrdinal(LTypeItemRef, "d11")))
														{
															// Keeps the claim's name and both ratings together,
															// nested inside the post's block.
															Context.Report.NoPgBreakBegin();
															Context.Report.TextPrint(LShortStrMd.Value, 0x14, CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
																;
															Context.Report.TextPrint(TPostMd.InherentRiskToStr(TPostMd.hp.Instance, PostAccountClaimList[LItemIndex2].InherentRisk), (double) (RowFrame.Cells[4].EndPosition + 2), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
																;
															Context.Report.TextPrint(TPostMd.ControlRiskToStr(TPostMd.hp.Instance, PostAccountClaimList[LItemIndex2].ControlRisk), (double) (RowFrame.Cells[5].EndPosition + 2), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
																;
															Context.Report.NoPgBreakEnd();
															// Advances using the nested frame, so its
															// text-column shading applies to this claim row.
															Context.Report.NewRow(TRowSpacing.rsSimpleIfNotLastRowInPage, NestedRowFrame);
														}
														IsRowShaded = !IsRowShaded;
													}
												}
											}
											// Wraps the post's evaluation text between positions
											// 20 and 170. Caption 9 precedes its first line once
											// per post, guarded by the strings count.
											LMemoLines1 = Context.Report.LongTextSplit(APostMd.EvaluationText, 20, 170, CnvFontAlias(TAuditFontAlias.afNormal), false);
											try // Finally
											{
												if (!(LMemoLines1.IsEmpty()))
												{
													if ((LPrintStrings.Count > 9) && (!(LPrintingPart)))
													{
														Context.Report.NewRow(TRowSpacing.rsNormal);
														Context.Report.TextPrint(LPrintStrings[9], 20, CnvFontAlias(TAuditFontAlias.faBold3), TTabAlignment.taLeft)
															;
														LPrintingPart = true;
														Context.Report.NewRow(TRowSpacing.rsNormal);
													}
													int stop12;
													for (I = 0, stop12 = LMemoLines1.Count - 1; I <= stop12; I++)
													{
														Context.Report.TextPrint(LMemoLines1[I].JustGetText(), (double) (0x14), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
															;
														Context.Report.NewRow(TRowSpacing.rsNormal, NestedRowFrame);
													}
												}
											}
											finally { FreeMemoLines(ref LMemoLines1); }
											// Each claim's evaluation text is wrapped narrower,
											// from 20 to 140. Caption 26 precedes the first
											// non-empty one for this post.
											int stop13;
											for (LClaimIndex = 0, stop13 = PostAccountClaimList.Count - 1; LClaimIndex <= stop13; LClaimIndex++)
											{
												LMemoLines1 = Context.Report.LongTextSplit(PostAccountClaimList[LClaimIndex].EvaluationText, 20, 140, CnvFontAlias(TAuditFontAlias.afNormal), false);
												try // Finally
												{
													if (!(LMemoLines1.IsEmpty()))
													{
														if ((LPrintStrings.Count > 26) && (!(LPrintingPart2)))
														{
															Context.Report.NewRow(TRowSpacing.rsSimpleIfNotLastRowInPage, null);
															Context.Report.TextPrint(LPrintStrings[26], 20, CnvFontAlias(TAuditFontAlias.faBold3), TTabAlignment.taLeft)
																;
															LPrintingPart2 = true;
															Context.Report.NewRow(TRowSpacing.rsSimpleIfNotLastRowInPage, null);
														}
														int stop14;
														for (I = 0, stop14 = LMemoLines1.Count - 1; I <= stop14; I++)
														{
															Context.Report.TextPrint(LMemoLines1[I].JustGetText(), (double) (0x14), CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft)
																;
															Context.Report.NewRow(TRowSpacing.rsNormal, NestedRowFrame);
														}
													}
												}
												finally { FreeMemoLines(ref LMemoLines1); }
											}
										}
										finally { NestedRowFrame.Free(); LPrintingPart = false; }
									}
								}
							}
							// Every post adds this spacer row, including posts filtered out above,
							// because it sits outside those filters.
							Context.Report.NewRow(TRowSpacing.rsDouble, 6, RowFrame);
						}
						finally { Context.Report.NoPgBreakEnd(); }
					} // for
					// Closing spacing after the last post.
					Context.Report.NewRow(TRowSpacing.rsDouble, 6);
				}
				finally { RowFrame.Free(); }
			}
			finally { FormatFloat.Free(); }
			// Frees the list only when it was read locally at the start; the shared list is freed
			// by Destroy.
			if ((FPrintStrings == null))
			{
				LPrintStrings.Free();
			}
		}

		/// <summary>
		/// Always creates a new list, even when filling fails, so the caller owns it and must free
		/// it. The result is whatever FillStringListFromFile reports.
		/// </summary>
		internal static bool ReadPrintStrings(TClassRef Self, out TStringList /* of String */ StringList)
		{
			bool result = default;
			StringList = new TStringList();
			result = FillStringListFromFile(StringList, "EvalOfMaterialityAndRiskPlanning.txt");
			return result;
		}

		/// <summary>
		/// Sets up eight unshaded columns whose ends step across the page by one eighth of the
		/// space between cell 0's end and the right margin, less fixed amounts for some columns.
		/// For example, with the margin at 190 and cell 0 ending at 0, CellWidth is 23 and the ends
		/// become 53, 76, 99, 117, 140, 157, 177 and 196. The last end is therefore recomputed from
		/// the chain rather than kept at the margin.
		/// </summary>
		internal static void InitTableFrameNoPageBreak(TClassRef Self, TCyveviaRowFrame RowFrame, TAuditMvPrintout Report)
		{
			RowFrame.Columns = 8;
			int I = 0;
			do
			{
				RowFrame.Cells[I].GrayBackground = 0;
				I++;
			}
			while (!(I == 8));
			RowFrame.Cells[7].EndPosition = Report.GlueToRightMargin();
			int CellWidth = ((RowFrame.Cells[7].EndPosition - RowFrame.Cells[0].EndPosition) / 8);
			RowFrame.Cells[0].EndPosition = CellWidth + 30;
			RowFrame.Cells[1].EndPosition = RowFrame.Cells[0].EndPosition + CellWidth;
			RowFrame.Cells[2].EndPosition = RowFrame.Cells[1].EndPosition + CellWidth;
			RowFrame.Cells[3].EndPosition = RowFrame.Cells[2].EndPosition + CellWidth - 5;
			RowFrame.Cells[4].EndPosition = RowFrame.Cells[3].EndPosition + CellWidth;
			RowFrame.Cells[5].EndPosition = RowFrame.Cells[4].EndPosition + CellWidth - 6;
			RowFrame.Cells[6].EndPosition = RowFrame.Cells[5].EndPosition + CellWidth - 3;
			RowFrame.Cells[7].EndPosition = RowFrame.Cells[6].EndPosition + CellWidth - 4;
		}

		/// <summary>
		/// Prints captions 16 to 23 in bold, each wrapped inside its column, over as many rows as
		/// the tallest of columns 1 to 7 needs, and never fewer than 2. Every row re-splits each
		/// caption and prints that row's line. For example, with captions of 1, 3 and 2 lines, the
		/// header has 3 rows and the shorter captions print blanks.
		/// </summary>
		internal static void PrintTableHeaderNoPageBreak(TClassRef Self, TAuditMvPrintout Report, TStringList PrintStrings)
		{
			int MaxCountHer;
			int I;
			int LRowIndex;
			int LCellIndex;
			TMemoLines LMemoLinesPrintMaterial;
			TCyveviaRowFrame RowFrame = new TCyveviaRowFrame();
			try
			{
				InitTableFrameNoPageBreak(Self, RowFrame, Report);
				for (I = 0; I <= 8 - 1; I++)
				{
					RowFrame.Cells[I].GrayBackground = 0;
				}
				LMemoLinesPrintMaterial = Report.LongTextSplit(PrintStrings[16], 2, (double) (RowFrame.Cells[0].EndPosition - 2), CnvFontAlias(TAuditFontAlias.faBold3), false);
				MaxCountHer = 2;
				FreeMemoLines(ref LMemoLinesPrintMaterial);
				for (I = 1; I <= 8 - 1; I++)
				{
					LMemoLinesPrintMaterial = Report.LongTextSplit(PrintStrings[I + 16], (double) (RowFrame.Cells[I - 1].EndPosition + 2), 
						(double) (RowFrame.Cells[I].EndPosition - 2), CnvFontAlias(TAuditFontAlias.faBold3), false);
					try
					{
						if (MaxCountHer < LMemoLinesPrintMaterial.Count)
							MaxCountHer = LMemoLinesPrintMaterial.Count;
					}
					finally { FreeMemoLines(ref LMemoLinesPrintMaterial); }
				}
				int stop15;
				for (LRowIndex = 0, stop15 = MaxCountHer - 1; LRowIndex <= stop15; LRowIndex++)
				{
					for (LCellIndex = 0; LCellIndex <= 8 - 1; LCellIndex++)
					{
						if (LCellIndex == 0)
							LMemoLinesPrintMaterial = Report.LongTextSplit(PrintStrings[LCellIndex + 16], 2, (double) (RowFrame.Cells[LCellIndex].EndPosition - 2), CnvFontAlias(TAuditFontAlias.faBold3), false)
							;
						else
							LMemoLinesPrintMaterial = Report.LongTextSplit(PrintStrings[LCellIndex + 16], (double) (RowFrame.Cells[LCellIndex - 1].EndPosition + 2), (double) (RowFrame.Cells[LCellIndex].EndPosition - 2), CnvFontAlias(TAuditFontAlias.faBold3), false)
							;
						try
						{
							if (LMemoLinesPrintMaterial.Count > LRowIndex)
							{
								// Cell 0 starts at 2. The sum columns 1 and 2 are right-aligned to
								// their ends like the figures below them. The others start 2 after
								// the previous column's end.
								if (LCellIndex == 0)
									Report.TextPrint(LMemoLinesPrintMaterial[LRowIndex].JustGetText(), 2, CnvFontAlias(TAuditFontAlias.faBold3), TTabAlignment.taLeft)
									;
								else if (LCellIndex >= 1 && LCellIndex < 3)
									Report.TextPrint(LMemoLinesPrintMaterial[LRowIndex].JustGetText(), (double) (RowFrame.Cells[LCellIndex].EndPosition - 2), CnvFontAlias(TAuditFontAlias.faBold3), TTabAlignment.taRight)
									;
								else
									Report.TextPrint(LMemoLinesPrintMaterial[LRowIndex].JustGetText(), (double) (RowFrame.Cells[LCellIndex - 1].EndPosition + 2), CnvFontAlias(TAuditFontAlias.faBold3), TTabAlignment.taLeft)
									;
							}
							else
								Report.TextPrint("", (double) (RowFrame.Cells[LCellIndex].EndPosition - 2), CnvFontAlias(TAuditFontAlias.faBold3), TTabAlignment.taRight)
								;
						}
						finally { FreeMemoLines(ref LMemoLinesPrintMaterial); }
					}
					Report.NewRow(TRowSpacing.rsNormal, RowFrame);
				}
			}
			finally { RowFrame.Free(); }
		}

		/// <summary>
		/// Fills the shared caption list at construction, so Header can reprint the column header.
		/// </summary>
		public TPrintEvalOfMaterialityAndRiskPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			: base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
			ReadPrintStrings(new TClassRef(this), out FPrintStrings);
		}

		/// <summary>
		/// Disposed_ makes repeat calls do nothing; the shared list is freed before the base
		/// teardown.
		/// </summary>
		public override void Destroy()
		{
			if ((!(Disposed_)))
			{
				FPrintStrings.Free();
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// On every new page the base header prints first, then the column header if the body has
		/// started the table and the shared captions are loaded.
		/// </summary>
		public override void Header(int aPage)
		{
			base.Header(aPage);
			if (IsPrintingTable && (FPrintStrings != null))
			{
				PrintTableHeaderNoPageBreak(new TClassRef(this), this, FPrintStrings);
			}
		}

		/// <summary>
		/// Passes the ownerless TClassRef.Instance, which the helpers do not read.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			PrintBodyContentToReport(TClassRef.Instance, BasicAddress, MvFormItemMd, Report);
		}

		public override void PrintNoPageBreakReportPart(TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TMd MisAddressInMD;
			// Clearing the shared captions makes the body read and free its own list, and stops
			// Header from reprinting the column header.
			FPrintStrings = null;
			// Rubrik
			MisAddressInMD = Report.MM.GetModelWithAddress(MvFormItemMd.GetMvAddress());
			// Prints the headline and body only when the report's model manager resolves the
			// form's address.
			if ((MisAddressInMD != null))
			{
				Report.PrintHeadline(MvFormItemMd.Caption, MvFormItemMd);
				Report.NewRow(TRowSpacing.rsNormal);
				// Dokumentdelen
				PrintBodyContent(MvFormItemMd.GetMvAddress(), MvFormItemMd, Report);
			}
		}

		/// <summary>
		/// FreeAndNil clears only its local object copy, so the caller's variable is set to null
		/// separately.
		/// </summary>
		private static void FreeMemoLines(ref TMemoLines MemoLines)
		{
			object Lines = MemoLines;
			Borland.Vcl.Units.SysUtils.FreeAndNil(ref Lines);
			MemoLines = null;
		}
	}
}
