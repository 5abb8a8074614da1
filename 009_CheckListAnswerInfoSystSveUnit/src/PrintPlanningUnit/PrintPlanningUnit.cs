/*
 * Builds the printed body of two planning forms in an audit report, using captions read by index
 * from text files and values looked up in the report's model tree by address. For the summary
 * form, the fixed-address memos, materiality figures and conclusions are printed first. Then the
 * inherent-risk table is printed, followed by memos under the form's own BasicAddress. Everything
 * goes through the shared TAuditMvPrintout Report, so the order of TextPrint and NewRow calls is
 * the layout: text printed since the last NewRow lands on one line at the given horizontal
 * positions. The selection form prints a single memo. Both forms finish with the attachment list.
 */
using Borland.Delphi;
using AuditPrint;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Vcl;
using MemoTextSplitUnit;
using CyveviaRowFrameUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvRoutineDescriptionUnit;
using MvUtilsUnit;
using ReportTypesUnit;
using ReTypes;
using RiskFrameUnit;
using System;
using System.Runtime.CompilerServices;

namespace PrintPlanningUnit
{
	[TUnitName("PrintPlanningUnit")]
	public partial class TPrintSummaryPlanning : TAuditMvPrintout
	{

		/// <summary>
		/// Summary-planning body, reached only through PrintBodyContent. Self is unused here except
		/// when passed on. The string list is owned and freed here, even when printing throws.
		/// </summary>
		[TMethod(4)]
		static internal void PrintBodyContentToReport(TPrintSummaryPlanning.MetaClass Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			TStrMd ReportStrMd;
			Borland.Vcl.TStringList StringList = new Borland.Vcl.TStringList();
			try
			{
				TMd Md;
				object TempObject;
				ReTypes.TCaptionValueBox ReportMemo;

				string UnclosedMemo;
				TAuditStorageUnit TypedStorageUnit = (TAuditStorageUnit)Report.AppStorageUnit;


				// The body is printed only when the caption file loads and has more than 11 lines;
				// otherwise only the attachment list after the finally block is printed.
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "SummaryPlanning.txt") && ((Borland.Vcl.TStrings)(StringList)).Count > 11)
				{
					// The address is "/root/years[1]/" followed by the group string, then "/" with
					// the form id, then "/annotations". The result is cast with as, so a missing
					// model or a model of another type gives null and the memo is skipped.
					ReportStrMd = Report.MM.GetModelWithAddress("/root/years[1]/" + ((TMvCompanyDescriptionModel.MetaClass)TMvKeyRatioModel.MetaClass.Instance).GroupString() + (("/" + TMvKeyRatioModel.MetaClass.Instance.HardCodedFormId()) + "/" + "annotations")) as TStrMd;
					if (ReportStrMd != null && ReportStrMd.Value != "")
					{
						Report.PrintMemo((String)StringList.get_Strings(1), ReportStrMd.Value);
					}

					// The materiality block is printed only when the form model exists; each
					// figure inside is printed only if its child is found.
					Md = Report.MM.GetModelWithAddress("/root/years[1]/" + TMvCompanyDescriptionModel.MetaClass.Instance.GroupString() + ("/" + TMvMaterialityNumberModel.MetaClass.Instance.HardCodedFormId()));
					if (Md != null)
					{
						Report.TextPrint((String)StringList.get_Strings(2), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
						Report.NewRow(TRowSpacing.rsSingle);

						// FindModel returns null for a missing child, which skips that line.
						// Values are formatted as currency with 0 decimals, so 125000.4 prints as
						// 125000 with the locale's currency symbol and separators.
						TempObject = Md.FindModel("total-result-error-in-qualified-opinion", false);
						if (TempObject != null)
						{
							Report.TextPrint((String)StringList.get_Strings(3) + Borland.Vcl.Units.SysUtils.FloatToStrF(((TFloatMd)TempObject).Value, TFloatFormat.ffCurrency, 8, 0), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
							Report.NewRow(TRowSpacing.rsSingle);
						}
						// Caption index 16 is used here between 3 and 4, so the printed order
						// follows the FindModel calls, not the caption file order.
						TempObject = Md.FindModel("overall-work-materiality", false);
						if (TempObject != null)
						{
							Report.TextPrint((String)StringList.get_Strings(16) + Borland.Vcl.Units.SysUtils.FloatToStrF(((TFloatMd)TempObject).Value, TFloatFormat.ffCurrency, 8, 0), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
							Report.NewRow(TRowSpacing.rsSingle);
						}
						TempObject = Md.FindModel("limit-balance-sheet-item", false);
						if (TempObject != null)
						{
							Report.TextPrint((String)StringList.get_Strings(4) + Borland.Vcl.Units.SysUtils.FloatToStrF(((TFloatMd)TempObject).Value, TFloatFormat.ffCurrency, 8, 0), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
							Report.NewRow(TRowSpacing.rsSingle);
						}
						TempObject = Md.FindModel("classification-error", false);
						if (TempObject != null)
						{
							// This child and the next one are integer models, so they are cast to
							// TIntMd and widened to double for the same currency formatting.
							Report.TextPrint((String)StringList.get_Strings(5) + Borland.Vcl.Units.SysUtils.FloatToStrF((double)((TIntMd)TempObject).Value, TFloatFormat.ffCurrency, 8, 0), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
							Report.NewRow(TRowSpacing.rsSingle);
						}
						TempObject = Md.FindModel("distribution-amount-single-post", false);
						if (TempObject != null)
						{
							Report.TextPrint((String)StringList.get_Strings(6) + Borland.Vcl.Units.SysUtils.FloatToStrF((double)((TIntMd)TempObject).Value, TFloatFormat.ffCurrency, 8, 0), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
							Report.NewRow(TRowSpacing.rsSingle);
						}
						// A custom 23-unit gap separates the materiality block from the memos that
						// follow.
						Report.NewRow(TRowSpacing.rsCustom, 23);
					}

					ReportStrMd = Report.MM.GetModelWithAddress("/root/years[1]/" + TMvCompanyDescriptionModel.MetaClass.Instance.GroupString() + ("/" + TItEnvironmentCompanyDescriptionModel.MetaClass.Instance.HardCodedFormId()) + "/" + "summary-memo") as TStrMd;
					if (ReportStrMd != null && ReportStrMd.Value != "")
					{
						Report.PrintMemo((String)StringList.get_Strings(7), ReportStrMd.Value);
					}


					ReportStrMd = Report.MM.GetModelWithAddress("/root/years[1]/" + ((TMvRoutineDescriptionModel.MetaClass)TMvRoutineDescriptionConsiderModel.MetaClass.Instance).GroupString() + ("/" + TMvRoutineDescriptionConsiderModel.MetaClass.Instance.HardCodedFormId()) + "/" + "conclusion-memo") as TStrMd;
					if (ReportStrMd != null && ReportStrMd.Value != "")
					{
						Report.PrintMemo((String)StringList.get_Strings(8), ReportStrMd.Value);
					}

					// The inherent-risk table is printed here, between the routine conclusion memo
					// and the fraud-risk conclusion.
					Report.NewRow(TRowSpacing.rsSingle);
					PrintInherentRisk(Self, StringList, Report);
					string temp1 = TInregularityAndErrorsCompanyDescriptionModel.MetaClass.Instance.HardCodedFormId();
					string temp2 = "Vurdering af risiko for besvigelse\r\n- Konklusion på vurderingen af risikoen for besvigelser";
					// GetConclusionText is given the form id and a fixed caption text. The Caption
					// and StrValue it returns are printed only when the box exists and the value
					// is non-empty.
					ReportMemo = TMvCompanyDescriptionModel.GetConclusionText(Report.AppStorageUnit, temp1, temp2);
					if (ReportMemo != null && ReportMemo.StrValue != "")
					{
						Report.PrintMemo(ReportMemo.Caption, ReportMemo.StrValue);
					}
					Report.NewRow(TRowSpacing.rsSingle);

					// GetControl_EndlessText yields a plain string, and an empty result prints
					// nothing. Caption index 10 heads this memo.
					UnclosedMemo = TItEnvironmentCompanyDescriptionModel.GetControl_EndlessText(TItEnvironmentCompanyDescriptionModel.MetaClass.Instance, Report.AppStorageUnit);
					if (UnclosedMemo != "")
					{

						Report.PrintMemo((String)StringList.get_Strings(10), UnclosedMemo);

					}

					Report.NewRow(TRowSpacing.rsSingle);

					// planning
					ReportStrMd = Report.MM.GetModelWithAddress(BasicAddress + ("/" + "risk")) as TStrMd;
					if (ReportStrMd != null && ReportStrMd.Value != "")
						Report.PrintMemo((String)StringList.get_Strings(18), ReportStrMd.Value);
					Report.NewRow(TRowSpacing.rsSingle);

					ReportStrMd = Report.MM.GetModelWithAddress(BasicAddress + ("/" + "evaluation")) as TStrMd;
					if (ReportStrMd != null && ReportStrMd.Value != "")
						Report.PrintMemo((String)StringList.get_Strings(20), ReportStrMd.Value);
					Report.NewRow(TRowSpacing.rsSingle);

					ReportStrMd = Report.MM.GetModelWithAddress(BasicAddress + ("/" + "selection")) as TStrMd;
					if (ReportStrMd != null && ReportStrMd.Value != "")
						Report.PrintMemo((String)StringList.get_Strings(19), ReportStrMd.Value);
					Report.NewRow(TRowSpacing.rsSingle);

					ReportStrMd = Report.MM.GetModelWithAddress(BasicAddress + ("/" + "budget")) as TStrMd;
					if (ReportStrMd != null && ReportStrMd.Value != "")
						Report.PrintMemo((String)StringList.get_Strings(21), ReportStrMd.Value);
					Report.NewRow(TRowSpacing.rsSingle);

					ReportStrMd = Report.MM.GetModelWithAddress(BasicAddress + ("/" + "annotations")) as TStrMd;
					if (ReportStrMd != null && ReportStrMd.Value != "")
						Report.PrintMemo((String)StringList.get_Strings(11), ReportStrMd.Value);
				}
			}
			finally
			{
				((Borland.Vcl.TStrings)(StringList)).Free();
			}
			// The attachment list is printed after the string list is freed and regardless of
			// whether the caption file loaded.
			Report.PrintAttachmentList(MvFormItemMd);
		}
		/// <summary>
		/// Delegates to the static routine with the class's MetaClass singleton as Self.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report) => PrintBodyContentToReport(TPrintSummaryPlanning.MetaClass.Instance, BasicAddress, MvFormItemMd, Report);
		/// <summary>
		/// Prints one table of inherent and special inherent risks, grouped by form. Each risk row
		/// has the wrapped risk note at position 0, a special-risk mark at 120 and the wrapped post
		/// connections at 135.
		/// </summary>
		[TMethod(4)]
		static public void PrintInherentRisk(TPrintSummaryPlanning.MetaClass Self, TStringList StringList, TAuditMvPrintout Report)
		{
			int i, j;

			TInherentRiskObj RiskObj;

			// The two risk types are combined as flags, so both kinds come back in one list, in
			// the group-sorted form order.
			IFormRiskList FormRiskListRef = TRisk_Frame.GetRisksByRiskTypeStrList(Report.AppStorageUnit, TRiskTypes.rtInherentRisk | TRiskTypes.rtInherentSpecRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit), "", true, "");
			// With no forms holding these risks, neither the heading nor the trailing blank row is
			// printed.
			if (FormRiskListRef.FormRiskCount > 0)
			{
				Report.TextPrint((String)StringList.get_Strings(9), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
				Report.NewRow(TRowSpacing.rsSingle);

				int ReRiskMaxWidth;
				ReRiskMaxWidth = 115;
				for (int iRef = 0, stop = FormRiskListRef.FormRiskCount - 1; iRef <= stop; iRef++)
				{
					TFormRisks Form = FormRiskListRef[iRef];
					for (int jRef = 0; jRef < Form.RiskCount; jRef++)
					{
						RiskObj = (TInherentRiskObj)Form[jRef];
						// The note is wrapped into lines within 0..115 and the post connections
						// within 135..176. Each list is freed in the finally block below.
						var RiskNoteLines = Report.LongTextSplit(RiskObj.RiskNote, 0, ReRiskMaxWidth, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
						var PostConnectionsTextLines = Report.LongTextSplit(RiskObj.PostConnections, 135, 176, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
						try
						{
							int ColumnStart = 0;
							// One printed line per index up to the longer of the two wrapped
							// texts. For example, 3 note lines and 1 connection line give i =
							// 0..2, with the connection column filled only on i = 0. If both texts
							// are empty, j is -1 and the risk prints nothing, including the form
							// caption on the first risk.
							for (i = ColumnStart, j = Borland.Vcl.Units.Math.Max(RiskNoteLines.Count, PostConnectionsTextLines.Count) - 1; i <= j; i++)
							{
								// The form caption and the column headings (caption indices 13 and
								// 14) are printed once per form, on the first line of the first
								// risk.
								if (jRef == 0 && i == 0)
								{
									Report.TextPrint(Form.Caption, 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
									Report.TextPrint((String)StringList.get_Strings(13), 120d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
									Report.TextPrint((String)StringList.get_Strings(14), 135d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
									Report.NewRow(TRowSpacing.rsSingle);
								}
								if (i < RiskNoteLines.Count)
								{
									Report.TextPrint(RiskNoteLines.get_Items(i).JustGetText(), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								}
								// X marks a special risk on the risk's first line only. Otherwise
								// a blank is printed at 120 so the column position is still
								// written.
								if ((RiskObj.SpecialRisk == true) && i == 0)
								{
									Report.TextPrint("X", 120d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								}
								else
								{
									Report.TextPrint(" ", 120d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								}
								if (i < PostConnectionsTextLines.Count)
								{
									Report.TextPrint(PostConnectionsTextLines.get_Items(i).JustGetText(), 135d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								}

								Report.NewRow(TRowSpacing.rsSingle);
							}
						}
						finally
						{
							// FreeAndNil takes a ref object, so each typed list is copied to an
							// object temporary, freed, and the now-null temporary is assigned
							// back.
							object RiskNoteLines_JustGetText_temp = RiskNoteLines;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref RiskNoteLines_JustGetText_temp);
							RiskNoteLines = RiskNoteLines_JustGetText_temp as MemoTextSplitUnit.TMemoLines;
							object PostConnectionsTextLines_JustGetText_temp = PostConnectionsTextLines;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref PostConnectionsTextLines_JustGetText_temp);
							PostConnectionsTextLines = PostConnectionsTextLines_JustGetText_temp as MemoTextSplitUnit.TMemoLines;
						}
					}
				}
				Report.NewRow(TRowSpacing.rsSingle);
			}
		}
		/// <summary>
		/// Prints control risks grouped by form, each note wrapped from position 2 to the right
		/// margin. It uses caption index 10 for its heading.
		/// </summary>
		[TMethod(4)]
		static public void PrintControlRisk(TPrintSummaryPlanning.MetaClass Self, TStringList StringList, TAuditMvPrintout Report)
		{
			int i, j;
			TFormRisks Form;
			IFormRiskList FormRiskListRef = TRisk_Frame.GetRisksByRiskTypeStrList(Report.AppStorageUnit, TRiskTypes.rtControlRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit), "", true, "");
			if (FormRiskListRef.FormRiskCount > 0)
			{
				Report.TextPrint((String)StringList.get_Strings(10), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
				Report.NewRow(TRowSpacing.rsSingle);

				int ColumnStart = 0;
				for (i = ColumnStart, j = FormRiskListRef.FormRiskCount - 1; i <= j; i++)
				{
					Form = FormRiskListRef[i];
					for (int jRef = 0, stop2 = Form.RiskCount - 1; jRef <= stop2; jRef++)
					{
						var RiskObj = (TControlRiskObj)Form[jRef];
						var RiskNoteLines = Report.LongTextSplit(RiskObj.RiskNote, 2, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
						try
						{
							for (ColumnStart = 0; ColumnStart <= RiskNoteLines.Count - 1; ColumnStart++)
							{
								// The form caption goes on its own line before the first line of
								// the form's first risk. If that risk's note wraps to no lines,
								// the caption is not printed.
								if (jRef == 0)
								{
									if (ColumnStart == 0)
									{
										Report.TextPrint(Form.Caption, 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
										Report.NewRow(TRowSpacing.rsSingle);
									}
								}
								Report.TextPrint(RiskNoteLines.get_Items(ColumnStart).JustGetText(), 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								Report.NewRow(TRowSpacing.rsSingle);
							}
						}
						finally
						{
							object RiskNoteLines_JustGetText_temp = RiskNoteLines;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref RiskNoteLines_JustGetText_temp);
							RiskNoteLines = RiskNoteLines_JustGetText_temp as MemoTextSplitUnit.TMemoLines;
						}
					}
				}

				Report.NewRow(TRowSpacing.rsSingle);
			}
		}

		/// <summary>
		/// Prints a three-column grid found at aGridAddress, with row frames drawing the cell
		/// borders. The headline, column heads and first grid row are kept on one page.
		/// </summary>
		[TMethod(4)]
		static public void PrintControlGrid(TPrintSummaryPlanning.MetaClass Self, TBaseAppStorageUnit AppStorageUnit, String aHeadline, String aGridAddress, TAuditMvPrintout Report)
		{
			int i, j;
			TGridMd GridMd;
			TStringList StringList;
			TCyveviaRowFrame RowFrame;
			MemoTextSplitUnit.TMemoLines Epost1 = null;
			MemoTextSplitUnit.TMemoLines Frekvens1 = null;
			MemoTextSplitUnit.TMemoLines Table3FourthColumn_Lines = null;

			StringList = new Borland.Vcl.TStringList();
			try
			{
				bool ContinueReport = false;
				string GridCellValue;
				// ContinueReport records that a no-page-break block is open, so it is ended
				// exactly once: after the first grid row, or at the end if the table was skipped.
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "CompanyDescriptionCommon.txt"))
				{
					Report.NoPgBreakBegin();
					ContinueReport = true;
					GridMd = ((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress) as TGridMd;
					RowFrame = new TCyveviaRowFrame();
					GridCellValue = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "description-edit", 1);
					// The whole table is skipped when the description of row 1 is empty, even if
					// later rows have text.
					if (GridCellValue != "")
					{
						Report.TextPrint(aHeadline, 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
						Report.NewRow(TRowSpacing.rsSingle);

						RowFrame = new TCyveviaRowFrame();
						try
						{
							GridMd = ((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aGridAddress) as TGridMd;
							// Create a row for which we will alter the columns' spacing
							AuditPrint.TAuditPrintout.InitRowFrame(Self, ref RowFrame, 3);

							// Manually update the columns with values that match headlines
							RowFrame.get_Cells((int)2).EndPosition = Report.GlueToRightMargin();
							// The columns split the printable width into thirds using integer
							// arithmetic. With a right margin of 181, cell 0 ends at 60 and cell 1
							// at 60 shifted left once, which is 120.
							RowFrame.get_Cells((int)0).EndPosition = RowFrame.get_Cells((int)2).EndPosition / 3;
							RowFrame.get_Cells((int)1).EndPosition = RowFrame.get_Cells((int)0).EndPosition << 1;

							// print out headline in two rows
							if (StringList.Count > 14)
							{
								Report.TextPrint((String)StringList.get_Strings(12), 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
								Report.TextPrint((String)StringList.get_Strings(14), RowFrame.get_Cells((int)0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
								Report.TextPrint((String)StringList.get_Strings(15), RowFrame.get_Cells((int)1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);

								Report.NewRow(TRowSpacing.rsSingle, RowFrame);

								Report.TextPrint((String)StringList.get_Strings(13), 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
								Report.TextPrint((String)StringList.get_Strings(16), RowFrame.get_Cells((int)1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
							}
							Report.NewRow(TRowSpacing.rsSingle, RowFrame);

							// Grid rows are addressed 1-based, from 1 to RowCount inclusive.
							for (i = 1, j = GridMd.RowCount(); i <= j; i++)
							{
								GridCellValue = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "description-edit", i);
								// Each cell is wrapped to fit inside its column with a 2-unit
								// margin on both sides. The three line lists are freed in the
								// inner finally block for every row.
								Epost1 = Report.LongTextSplit(GridCellValue, 2d, RowFrame.get_Cells((int)0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
								GridCellValue = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "planned-edit", i);
								Frekvens1 = Report.LongTextSplit(GridCellValue, RowFrame.get_Cells((int)0).EndPosition + 2, RowFrame.get_Cells((int)1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
								var Table3FourthColumn = MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridMd, "posts-edit", i);
								Table3FourthColumn_Lines = Report.LongTextSplit(Table3FourthColumn, RowFrame.get_Cells((int)1).EndPosition + 2, RowFrame.get_Cells((int)2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), false);
								try
								{
									// Runs until the longest of the three wrapped cells is
									// exhausted, leaving shorter columns blank on the extra lines.
									for (int iRef = 0; iRef < Epost1.Count || iRef < Frekvens1.Count || iRef < Table3FourthColumn_Lines.Count; iRef++)
									{
										if (iRef < Epost1.Count)
										{
											Report.TextPrint(Epost1.get_Items(iRef).JustGetText(), 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
										}
										if (iRef < Frekvens1.Count)
										{
											Report.TextPrint(Frekvens1.get_Items(iRef).JustGetText(), RowFrame.get_Cells((int)0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
										}
										if (iRef < Table3FourthColumn_Lines.Count)
										{
											Report.TextPrint(Table3FourthColumn_Lines.get_Items(iRef).JustGetText(), RowFrame.get_Cells((int)1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
										}
										// From the second wrapped line onward, the row frame is
										// switched to its continuation form, so the lines read as
										// one cell.
										if (iRef > 0)
										{
											AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(TObjectHelper.ClassType(Report) as TAuditMvPrintout.MetaClass, ref RowFrame, 3);
										}

										// A new row is started only between wrapped lines, not
										// after the last one. The row is closed by the 14-unit
										// NewRow below, with the frame prepared for the last row
										// when needed.
										if (iRef < (Epost1.Count - 1) || iRef < (Frekvens1.Count - 1) || iRef < (Table3FourthColumn_Lines.Count - 1)) Report.NewRow(TRowSpacing.rsSingle, RowFrame);
									}
									// The last grid row gets a closing frame, a different one when
									// that row spanned several lines.
									if (i == GridMd.RowCount())
									{
										if (Epost1.Count > 1 || Frekvens1.Count > 1 || Table3FourthColumn_Lines.Count > 1)
										{
											AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(TObjectHelper.ClassType(Report) as TAuditMvPrintout.MetaClass, ref RowFrame, 3);
										}
										else
										{
											AuditPrint.TAuditPrintout.LastRowRowFrame(TObjectHelper.ClassType(Report) as TAuditMvPrintout.MetaClass, ref RowFrame, 3);
										}
									}

									Report.NewRow(TRowSpacing.rsSingle, 14, RowFrame);

									// The frame is reset to its first-line form before the next
									// grid row.
									AuditPrint.TAuditPrintout.InitRowFrame(Self, ref RowFrame, 3);

									// Ending the no-page-break block after the first grid row
									// keeps the headline and heading together with that row. Later
									// rows may break across pages.
									if (ContinueReport)
									{
										Report.NoPgBreakEnd();
										ContinueReport = false;
									}
								}
								finally
								{
									object Epost1_temp = Epost1;
									Borland.Vcl.Units.SysUtils.FreeAndNil(ref Epost1_temp);
									Epost1 = Epost1_temp as MemoTextSplitUnit.TMemoLines;
									object Frekvens1_temp = Frekvens1;
									Borland.Vcl.Units.SysUtils.FreeAndNil(ref Frekvens1_temp);
									Frekvens1 = Frekvens1_temp as MemoTextSplitUnit.TMemoLines;
									object Table3FourthColumn_Lines_temp = Table3FourthColumn_Lines;
									Borland.Vcl.Units.SysUtils.FreeAndNil(ref Table3FourthColumn_Lines_temp);
									Table3FourthColumn_Lines = Table3FourthColumn_Lines_temp as MemoTextSplitUnit.TMemoLines;
								}
							}
							Report.NewRow(TRowSpacing.rsSingle, 15, null); //whole table end-line
						}
						finally
						{
							RowFrame.Free();
							// On the normal path each list is already null from the inner finally
							// block. These calls cover an exception that happened before that
							// block ran.
							object Epost1_temp = Epost1;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref Epost1_temp);
							Epost1 = Epost1_temp as MemoTextSplitUnit.TMemoLines;
							object Frekvens1_temp = Frekvens1;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref Frekvens1_temp);
							Frekvens1 = Frekvens1_temp as MemoTextSplitUnit.TMemoLines;
							object Table3FourthColumn_Lines_temp = Table3FourthColumn_Lines;
							Borland.Vcl.Units.SysUtils.FreeAndNil(ref Table3FourthColumn_Lines_temp);
							Table3FourthColumn_Lines = Table3FourthColumn_Lines_temp as MemoTextSplitUnit.TMemoLines;
						}
					}
					if (ContinueReport)
					{
						Report.NoPgBreakEnd();
						ContinueReport = false;
					}
				}
			}
			finally
			{
				((Borland.Vcl.TStrings)(StringList)).Free();
			}
		}
		/// <summary>
		/// Forces the unit's class constructor to run before this class is first used.
		/// </summary>
		static TPrintSummaryPlanning() => RuntimeHelpers.RunClassConstructor(typeof(Units.PrintPlanningUnit).TypeHandle);
		public TPrintSummaryPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}

	[TUnitName("PrintPlanningUnit")]
	public partial class TPrintSelectionPlanning : TAuditMvPrintout
	{

		/// <summary>
		/// Selection-planning body: prints the descript memo under caption 0 when the caption file
		/// loads and the memo is non-empty, then the attachment list.
		/// </summary>
		[TMethod(4)]
		static internal void PrintBodyContentToReport(TPrintSelectionPlanning.MetaClass Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			// The memo is read before the caption file is loaded. The as-cast result is
			// dereferenced directly, so a missing model at this address throws before anything is
			// printed.
			String Desc = (Report.MM.GetModelWithAddress(BasicAddress + ("/" + "descript")) as TStrMd).Value;
			var StringList = new Borland.Vcl.TStringList();
			try
			{
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "SelectionPlanning.txt") && Desc != "")
				{
					Report.PrintMemo((String)StringList.get_Strings(0), Desc);
				}
			}
			finally
			{
				((Borland.Vcl.TStrings)(StringList)).Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}

		public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report) => PrintBodyContentToReport(TPrintSelectionPlanning.MetaClass.Instance, BasicAddress, MvFormItemMd, Report);
		static TPrintSelectionPlanning() => RuntimeHelpers.RunClassConstructor(typeof(Units.PrintPlanningUnit).TypeHandle);
		public TPrintSelectionPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		{
		}
	}
}
