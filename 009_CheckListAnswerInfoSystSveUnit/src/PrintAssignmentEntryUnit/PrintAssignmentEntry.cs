/*
 * Prints an assignment-entry form into an audit report: a heading with the checked items of a
 * checkbox grid, a wrapped table of assigned staff, an optional start date, the checked other
 * services, an annotation memo and, when a fixed budget model exists, a budget table. Captions are
 * taken by index from text files read into string lists, and grid data is fetched by address from
 * the report's storage model manager. The budget table spreads staff columns over horizontal
 * bands: PrintBudget computes the widths and runs the band loop, and each row printer builds its
 * own row frame from the P1/P2/P3 cell helpers and prints one row. These printers share a
 * TBudgetPrintState passed by reference, so tariffs and per-person hour sums written by earlier
 * rows are read by the total rows that follow, which fixes their call order.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using AuditPrint;
using SignatureFrameUnit;
using PrintGeneralUnit;
using MvAssignmentEntryUnit;
using MvUtilsUnit;
using MvModelUnit;
using BaseAppStorageUnit;
using AuditStorageUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;
using FrameTypesUnit;
using CyveviaRowFrameUnit;
using MemoTextSplitUnit;

namespace PrintAssignmentEntryUnit
{
	[Borland.Delphi.TUnitNameAttribute("PrintAssignmentEntryUnit")]
	public partial class TPrintAssignmentEntry : AuditPrint.TAuditMvPrintout
	{
		/// <summary>
		/// Prints the assignment-entry body in a fixed order of sections, each fetched from the
		/// model manager under BasicAddress, and hands the budget part to PrintBudget. Captions are
		/// read by index from AssignmentEntry.txt, so that file needs at least twelve lines for
		/// every index used here to exist. The attachment list at the end is printed only when the
		/// two try blocks finish without an exception.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		internal static void PrintBodyContentToReport(TPrintAssignmentEntry.zy Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			int i;
			// Holds the captions from AssignmentEntry.txt. The outer finally frees it, including
			// when a later step throws.
			Borland.Vcl.TStringList StringList = new Borland.Vcl.TStringList();
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame;
			MvModelUnit.TGridMd GridModel;
			MvModelUnit.TColMd LabelModel;
			MvModelUnit.TColMd ChkModel;
			string MemoAddress;
			Borland.Delphi.TDateTime StartDate;
			string BudgetAddress;
			MvModelUnit.TMd BudgetModel;
			MvNavigationTreeUnit.TMvFormItemMd BudgetFormItem;
			MemoTextSplitUnit.TMemoLines pSplit;
			MemoTextSplitUnit.TMemoLines cSplit;
			MemoTextSplitUnit.TMemoLines pvSplit;
			int LastRow;
			try
			{
				// The result of the load is not checked here, so the indexed reads below depend on
				// the file being present and long enough.
				AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "AssignmentEntry.txt");
				Report.TextPrint(StringList.get_Strings(0), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afHeading), ReportTypesUnit.TTabAlignment.taLeft);
				Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
				// One five-cell frame serves as a ruler for the whole form: its cell end positions
				// place the columns of the staff table and the indent of the value lists.
				RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
				try
				{
					AuditPrint.TAuditPrintout.InitRowFrame(Self, ref RowFrame, 5);
					// Widths are shares of the right-margin position. With GlueToRightMargin =
					// 1000, the cells end at 200, 450, 470 (a fixed 20 units wide), 670 and 1000.
					RowFrame.get_Cells(0).EndPosition = (int)System.Math.Round(Report.GlueToRightMargin() * 0.2);
					RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition + (int)System.Math.Round(Report.GlueToRightMargin() * 0.25);
					RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(1).EndPosition + 20;
					RowFrame.get_Cells(3).EndPosition = RowFrame.get_Cells(2).EndPosition + (int)System.Math.Round(Report.GlueToRightMargin() * 0.2);
					RowFrame.get_Cells(4).EndPosition = Report.GlueToRightMargin();
					Report.AnythingInFieldsBegin();
					GridModel = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "extent-endless");
					LabelModel = (MvModelUnit.TColMd)((MvModelUnit.TMd)GridModel).GetModelWithAddress("labeltext-edit");
					ChkModel = (MvModelUnit.TColMd)((MvModelUnit.TMd)GridModel).GetModelWithAddress("chkbox");
					Report.TextPrint(StringList.get_Strings(7) + ":", 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
					// get_Value here is indexed from 0, so the loop covers 0 to RowCount-1, unlike
					// the staff grid below, which GetGridCellStrValue reads from 1.
					LastRow = GridModel.RowCount() - 1;
					for (i = 0; i <= LastRow; i++)
					{
						// This checkbox column holds strings, and string.Equals compares them
						// ordinally, so only the exact lowercase "yes" counts as checked.
						if (string.Equals(((MvModelUnit.TStrMd)ChkModel.get_Value(i)).Value, "yes"))
						{
							// Labels start at the end of cell 1 (450 in the example above), which
							// gives a hanging list to the right of the caption.
							Report.TextPrint(((MvModelUnit.TStrMd)LabelModel.get_Value(i)).Value, RowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1d, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
						}
					}
					// Custom spacing of 23 leaves a gap before the section is closed. Each
					// AnythingInFieldsBegin in this method has a matching AnythingInFieldsEnd.
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
					Report.AnythingInFieldsEnd();
					Report.AnythingInFieldsBegin();
					Report.TextPrint(StringList.get_Strings(1), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
					// Column headings of the staff table. Each starts 2 units right of the
					// previous cell's end, and the fifth uses caption 11, not 6.
					Report.TextPrint(StringList.get_Strings(2), 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					Report.TextPrint(StringList.get_Strings(3), RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					Report.TextPrint(StringList.get_Strings(4), RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					Report.TextPrint(StringList.get_Strings(5), RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					Report.TextPrint(StringList.get_Strings(11), RowFrame.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
					// The staff grid is read through GetGridCellStrValue with 1-based rows, so the
					// loop runs from 1 to RowCount inclusive.
					GridModel = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "assignmentstaff-model-endless");
					LastRow = GridModel.RowCount();
					for (i = 1; i <= LastRow; i++)
					{
						// First name, surname and position are wrapped to the width of their own
						// cell, between the previous cell end + 2 and the own cell end - 2. A long
						// value therefore yields several lines.
						pSplit = Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridModel, "first-name-edit", i), 2d, RowFrame.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), false);
						cSplit = Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridModel, "surname-edit", i), RowFrame.get_Cells(0).EndPosition + 2, RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), false);
						pvSplit = Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridModel, "value-position-strcombo", i), RowFrame.get_Cells(2).EndPosition + 2, RowFrame.get_Cells(3).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), false);
						// The first physical line of a staff record gets top and left borders,
						// which starts a new box in the table.
						PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.brdsTopLeft, false);
						// Prints as many physical lines as the longest of the three wrapped
						// values. For example, a name wrapped to 1 line, a surname to 2 and a
						// position to 3 give rows 0, 1 and 2.
						for (int Row = 0; pSplit.Count > Row || cSplit.Count > Row || pvSplit.Count > Row; Row++)
						{
							if (pSplit.Count > Row)
							{
								Report.TextPrint(pSplit.get_Items(Row).JustGetText(), 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1d, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							}
							if (cSplit.Count > Row)
							{
								Report.TextPrint(cSplit.get_Items(Row).JustGetText(), RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1d, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							}
							// Initials are not wrapped and are printed only on the record's first
							// line.
							if (Row == 0)
							{
								Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridModel, "initials-edit", i), RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1d, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							}
							if (pvSplit.Count > Row)
							{
								Report.TextPrint(pvSplit.get_Items(Row).JustGetText(), RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1d, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							}
							// The title value is likewise printed only on the first line.
							if (Row == 0)
							{
								Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(GridModel, "titlevalue-position-strcombo", i), RowFrame.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1d, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							}
							Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
							// Continuation lines switch to a left-only border, so the wrapped
							// lines of one record have no dividing top line between them.
							PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref RowFrame, FrameTypesUnit.TBorderSet.bsLeft, false);
						}
						if (i == GridModel.RowCount())
						{
							AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref RowFrame, 5);
						}
					}
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
					Report.AnythingInFieldsEnd();
					// The elected start date is a date model. A zero TDateTime is treated as not
					// set, and the line is skipped.
					StartDate = ((MvModelUnit.TDateMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "elected-start-date")).Value;
					if (StartDate != (Borland.Delphi.TDateTime)0)
					{
						Report.TextPrint(StringList.get_Strings(6), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
						// The date is formatted with DateToStr, which follows the current locale,
						// and is placed at the end of cell 1, in line with the value lists.
						Report.TextPrint(Borland.Vcl.Units.SysUtils.DateToStr(StartDate), RowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1d, (CyveviaFrameUnit.TCyveviaFrame)null, true);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
					}
					Report.AnythingInFieldsBegin();
					GridModel = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "other-services-endless");
					LabelModel = (MvModelUnit.TColMd)((MvModelUnit.TMd)GridModel).GetModelWithAddress("labeltext-edit");
					ChkModel = (MvModelUnit.TColMd)((MvModelUnit.TMd)GridModel).GetModelWithAddress("chkbox");
					// Caption 8 is printed twice: once as a heading and once in normal font as the
					// caption of the list.
					Report.TextPrint(StringList.get_Strings(8), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afHeading), ReportTypesUnit.TTabAlignment.taLeft);
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
					Report.TextPrint(StringList.get_Strings(8), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
					// When either column model is missing, the list is skipped and only the
					// captions and the spacing are printed.
					if (LabelModel != null && ChkModel != null)
					{
						LastRow = GridModel.RowCount() - 1;
						for (i = 0; i <= LastRow; i++)
						{
							if (((MvModelUnit.TBoolMd)ChkModel.get_Value(i)).Value)
							{
								Report.TextPrint(((MvModelUnit.TStrMd)LabelModel.get_Value(i)).Value, RowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1d, (CyveviaFrameUnit.TCyveviaFrame)null, true);
								Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
							}
						}
					}
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
					Report.AnythingInFieldsEnd();
					// A null or empty annotation text prints no memo block.
					MemoAddress = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "other-services-annotationstext-memo")).Value;
					if (!string.IsNullOrEmpty(MemoAddress))
					{
						Report.PrintMemo(StringList.get_Strings(9), MemoAddress);
					}
					// The budget is looked up under a fixed address in the first year. The same
					// address is later passed to PrintBudget as its base, so budget-grid and
					// annotations are read from under it.
					BudgetAddress = "/root/years[1]/fundamentaldata/AssignmentEntry";
					BudgetModel = ((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BudgetAddress);
					if (BudgetModel != null)
					{
						Report.PrintHeadline(StringList.get_Strings(10), MvFormItemMd);
						BudgetFormItem = MvFormItemMd;
						// BudgetFormItem is only a copy of MvFormItemMd, so the headline and
						// PrintBudget see the same form item.
						PrintBudget(Self, BudgetAddress, BudgetFormItem, Report);
					}
				}
				finally
				{
					// Freed in a finally block so the frame is released even when printing throws.
					RowFrame.Free();
				}
			}
			finally
			{
				((Borland.Vcl.TStrings)StringList).Free();
			}
			Report.PrintAttachmentList(MvFormItemMd);
		}
		
		/// <summary>
		/// Entry point for the report body. It forwards to the static routine and passes on the
		/// report it was given.
		/// </summary>
		public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			PrintBodyContentToReport(TPrintAssignmentEntry.zy.cje, BasicAddress, MvFormItemMd, Report);
		}
		
		/// <summary>
		/// Prints the budget table from BudgetPlanning.txt captions: staff columns come from the
		/// assignment-staff grid, and operation rows come from budget-grid under BasicAddress. If
		/// there are more staff columns than fit, the table repeats over bands of columns. The
		/// totals columns and their sums appear only on the last band. The annotation memo is
		/// printed after the table whenever the caption file loaded.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4u)]
		public static void PrintBudget(TPrintAssignmentEntry.zy Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
		{
			TBudgetPrintState State = default(TBudgetPrintState);
			State.Report = Report;
			AuditStorageUnit.TAuditStorageUnit StorageUnit = (AuditStorageUnit.TAuditStorageUnit)State.Report.AppStorageUnit;
			State.StringList = new Borland.Vcl.TStringList();
			try
			{
				// Nothing is printed, not even the memo, when the caption file cannot be loaded.
				if (AuditPrint.Units.AuditPrint.FillStringListFromFile(State.StringList, "BudgetPlanning.txt"))
				{
					Borland.Vcl.TStringList SortStringList = new Borland.Vcl.TStringList();
					try
					{
						State.Report.TextPrint(State.StringList.get_Strings(15), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
						State.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
						// The staff grid is addressed from the assignment-entry model's group
						// string and form id under the first year. Its rows are the people that
						// become columns of the budget table.
						State.AssignmentGridModel = (MvModelUnit.TGridMd)State.Report.MM.GetModelWithAddress("/root/years[1]/" + TMvAssignmentEntryModel.Metaclass.Instance.GroupString() + "/" + TMvAssignmentEntryModel.Metaclass.Instance.HardCodedFormId() + "/" + "assignmentstaff-model-endless");
						MvModelUnit.TGridMd BudgetModel = TMvAssignmentEntryModel.GetBudgetGrid(StorageUnit);
						State.GridModel = (MvModelUnit.TGridMd)State.Report.MM.GetModelWithAddress(BasicAddress + "/" + "budget-grid");
						// All three grids must exist for the table to print. If any is null, the
						// table is skipped but the memo below still prints.
						if (State.AssignmentGridModel != null && BudgetModel != null && State.GridModel != null)
						{
							int StaffWithModelCount = State.AssignmentGridModel.RowCount();
							// The right-margin position serves as the full page width available to
							// the table.
							int PagePully = State.Report.GlueToRightMargin();
							// Combined width of the five totals columns: total time, start date,
							// end date, money this year and money previous year.
							int TableFixedWidtWoCodeNoDescr = da.cTotalTimeWidt + da.cStartDateWidt + da.cEndDateWidt + da.cMoneyThisYearWidt + da.cMoneyPrevYearWidt;
							if (StaffWithModelCount < 4)
							{
								// With fewer than four people, the description cell absorbs the
								// space left after the code cell, every person column and the
								// totals, so all of it fits in one band. Example: width 1000,
								// cCodeWidth 50, three people at 80 and totals 300 give
								// 1000-50-240-300 = 410.
								State.DescriptionUsedWidth = PagePully - da.cCodeWidth - StaffWithModelCount * da.cAssignmentWidt - TableFixedWidtWoCodeNoDescr;
							}
							else
							{
								// calculate the description proportions
								if ((PagePully - (da.cCodeWidth + TableFixedWidtWoCodeNoDescr * da.cAssignmentWidt)) > da.cDescriptionWidth)
								{
									// Here the description gets everything left after the code
									// cell and all person columns together, with no space reserved
									// for the totals.
									State.DescriptionUsedWidth = PagePully - da.cCodeWidth - StaffWithModelCount * da.cAssignmentWidt;
								}
								else
								{
									// The description keeps at least cDescriptionWidth, and any
									// part of a person column that does not fit is added to it.
									// Example: width 1000, code 50, cDescriptionWidth 300, column
									// 80: (1000-50-300)/80 = 8 columns (integer division), so the
									// description is 1000-50-640 = 310.
									State.DescriptionUsedWidth = PagePully - da.cCodeWidth - da.cAssignmentWidt * ((PagePully - da.cCodeWidth - da.cDescriptionWidth) / da.cAssignmentWidt);
								}
							}
							// Begin is the index, from 0, of the first person column in the
							// current band.
							int Begin = 0;
							bool mStillLeft = true;
							// Both arrays hold one slot per person, indexed by column. Max keeps
							// the size from going negative.
							System.Array.Resize(ref State.SumTimeArray, System.Math.Max(StaffWithModelCount, 0));
							System.Array.Resize(ref State.TariffArray, System.Math.Max(StaffWithModelCount, 0));
							while (mStillLeft)
							{
								int ColsThisPage;
								if (Begin < StaffWithModelCount)
								{
									// The band takes as many whole person columns as fit beside
									// the code and description cells, limited to the people left.
									// Example with 10 people and the figures above:
									// (1000-50-310)/80 = 8, so the first band has 8 columns and
									// the second has min(2, 8) = 2.
									ColsThisPage = Borland.Vcl.Units.Math.Min(StaffWithModelCount - Begin, (PagePully - (da.cCodeWidth + State.DescriptionUsedWidth)) / da.cAssignmentWidt);
								}
								else
								{
									// Once every person is placed, a band has no person columns
									// and can carry just the totals.
									ColsThisPage = 0;
								}
								// Totals are printed only when the room left after this band's
								// columns reaches their combined width. Example: 1000-(50+310+640)
								// = 0 < 300 gives no totals on band 1; 1000-(50+310+160) = 480 ≥
								// 300 prints them on band 2.
								bool WriteSums = (PagePully - (da.cCodeWidth + State.DescriptionUsedWidth + ColsThisPage * da.cAssignmentWidt) >= TableFixedWidtWoCodeNoDescr);
								// The positions row is left out of a band that has no person
								// columns. The other rows still print to carry labels and totals.
								if (Begin < StaffWithModelCount)
									PrintPersonPositions(ref State, Begin, ColsThisPage, WriteSums);
								// The tariff row must run before PrintTotalAmount, because it
								// fills TariffArray for this band's columns.
								PrintPersonTarif(ref State, Begin, ColsThisPage, WriteSums);
								PrintPersonNames(ref State, Begin, ColsThisPage, WriteSums);
								PrintSubHeadings(ref State, Begin, ColsThisPage, WriteSums);
								int row;
								// Budget-grid rows are read from 1 to RowCount inclusive. Each
								// call adds to SumTimeArray, and on the totals band to the
								// operation sums.
								int LastRow = State.GridModel.RowCount();
								for (row = 1; row <= LastRow; row++)
								{
									PrintBudgetOperation(ref State, row, Begin, ColsThisPage, WriteSums);
								}
								PrintTotalTime(ref State, Begin, ColsThisPage, WriteSums);
								PrintTotalAmount(ref State, Begin, ColsThisPage, WriteSums);
								// Moves on to the next unprinted person column.
								Begin += ColsThisPage;
								// The loop ends after the band that printed the totals.
								mStillLeft = !WriteSums;
								// Bands are separated by a normal row. After the last band, a
								// custom 23-unit gap follows.
								if (mStillLeft)
									State.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
								else
									State.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
							}
						}
					}
					finally
					{
						((Borland.Vcl.TStrings)SortStringList).Free();
					}
					// The memo caption is entry 14, so it is printed only when the list has more
					// than 14 entries and the annotation text is not empty.
					string MemoAddress = ((MvModelUnit.TStrMd)State.Report.MM.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;
					if (State.StringList.Count > 14 && !string.IsNullOrEmpty(MemoAddress))
					{
						State.Report.PrintMemo(State.StringList.get_Strings(14), MemoAddress);
					}
				}
			}
			finally
			{
				((Borland.Vcl.TStrings)State.StringList).Free();
			}
		}
		/// <summary>
		/// Makes sure the static constructor of the unit's Units class has run before this type is
		/// first used.
		/// </summary>
		static TPrintAssignmentEntry() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssignmentEntryUnit.Units.PrintAssignmentEntryUnit).TypeHandle);
		#pragma warning disable 109
		/// <summary>
		/// Passes every argument to the base printout unchanged.
		/// </summary>
		public TPrintAssignmentEntry(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
		#pragma warning restore 109
		{
		}
		
		/// <summary>
		/// Number of frame cells in a budget row: code and description, one per person column, then
		/// 6 cells with totals or 1 without. Example: 3 columns give 2+(3+6) = 11 with totals and
		/// 2+(3+1) = 6 without. StartCol does not enter the result.
		/// </summary>
		private static int GetColsForTextWidt(int StartCol, int NoOfCols, bool WriteSums) {
			return 2 + (NoOfCols + Borland.Vcl.Units.Math.IfThen(WriteSums, 6, 1));
		}
		
		/// <summary>
		/// Lays out cell 0 (code, ending at cCodeWidth) and cell 1 (description, ending
		/// DescriptionUsedWidth further on), both with the given borders. The later helpers chain
		/// from cell 1's end, so this one must run first.
		/// </summary>
		private static void P1ColsForWithDef(ref TBudgetPrintState Self, CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, FrameTypesUnit.TBorderSet Borders) {
			RowFrame.get_Cells(0).Borders = Borders;
			RowFrame.get_Cells(1).Borders = Borders;
			RowFrame.get_Cells(0).EndPosition = da.cCodeWidth;
			RowFrame.get_Cells(1).EndPosition = (RowFrame.get_Cells(0).EndPosition + Self.DescriptionUsedWidth);
		}
		
		/// <summary>
		/// Places the band's person columns in cells 2 to 1+NoOfCols. Each ends cAssignmentWidt
		/// after the previous cell. Example: StartCol 8, NoOfCols 2 fills cells 2 and 3. With
		/// NoOfCols 0 the loop does nothing.
		/// </summary>
		private static void P2ColsForWithDef(int StartCol, int NoOfCols, CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, FrameTypesUnit.TBorderSet Borders) {
			int i;
			for (i = StartCol; i <= ((StartCol + NoOfCols) - 1); i++) {
				RowFrame.get_Cells((2 + (i - StartCol))).Borders = Borders;
				RowFrame.get_Cells((2 + (i - StartCol))).EndPosition = (RowFrame.get_Cells(((2 + (i - StartCol)) - 1)).EndPosition + da.cAssignmentWidt);
			}
		}
		
		/// <summary>
		/// With totals, cells 2+NoOfCols to 6+NoOfCols become total time, start date, end date,
		/// money this year and money previous year, chained after the last person cell. Without
		/// totals, nothing is laid out.
		/// </summary>
		private static void P3ColsForWithDef(bool WriteSums, int NoOfCols, CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame, FrameTypesUnit.TBorderSet Borders) {
			if (WriteSums) {
				RowFrame.get_Cells((2 + NoOfCols)).Borders = Borders;
				RowFrame.get_Cells(((2 + NoOfCols) + 1)).Borders = Borders;
				RowFrame.get_Cells(((2 + NoOfCols) + 2)).Borders = Borders;
				RowFrame.get_Cells(((2 + NoOfCols) + 3)).Borders = Borders;
				RowFrame.get_Cells(((2 + NoOfCols) + 4)).Borders = Borders;
				RowFrame.get_Cells((2 + NoOfCols)).EndPosition = (RowFrame.get_Cells(((2 + NoOfCols) - 1)).EndPosition + da.cTotalTimeWidt);
				RowFrame.get_Cells(((2 + NoOfCols) + 1)).EndPosition = (RowFrame.get_Cells((2 + NoOfCols)).EndPosition + da.cStartDateWidt);
				RowFrame.get_Cells(((2 + NoOfCols) + 2)).EndPosition = (RowFrame.get_Cells(((2 + NoOfCols) + 1)).EndPosition + da.cEndDateWidt);
				RowFrame.get_Cells(((2 + NoOfCols) + 3)).EndPosition = (RowFrame.get_Cells(((2 + NoOfCols) + 2)).EndPosition + da.cMoneyThisYearWidt);
				RowFrame.get_Cells(((2 + NoOfCols) + 4)).EndPosition = (RowFrame.get_Cells(((2 + NoOfCols) + 3)).EndPosition + da.cMoneyPrevYearWidt);
			}
		}
		
		/// <summary>
		/// Prints the header row with each person's short position, resolved from the guid in the
		/// staff grid. Only the person cells get a nonzero border set.
		/// </summary>
		private static void PrintPersonPositions(ref TBudgetPrintState Self, int StartCol, int NoOfCols, bool WriteSums) {
			int Column;
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			RowFrame.Columns = GetColsForTextWidt(StartCol, NoOfCols, WriteSums);
			P1ColsForWithDef(ref Self, RowFrame, (FrameTypesUnit.TBorderSet)0);
			P2ColsForWithDef(StartCol, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)7);
			P3ColsForWithDef(WriteSums, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)0);
			int LastColumn = (StartCol + NoOfCols) - 1;
			for (Column = StartCol; Column <= LastColumn; Column++) {
				// Staff rows are 1-based, so person column c reads row c+1.
				string ThePersonID = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Self.AssignmentGridModel, "guid", (Column + 1));
				SignatureFrameUnit.TAssignmentPerson AssignmentPerson;
				SignatureFrameUnit.TSignatureFrame.AssignmentstaffSignersFromGuid(Self.Report.AppStorageUnit, ThePersonID, out AssignmentPerson);
				string APerson = SignatureFrameUnit.TSignatureFrame.ShortPosition(AssignmentPerson, false);
				// Cell 1+offset ends where this person's cell starts, so +2 gives the left edge of
				// the person cell. Left-aligned text in these rows uses this pattern, and
				// right-aligned text uses its own cell end - 2.
				Self.Report.TextPrint(APerson, RowFrame.get_Cells((2 + (Column - StartCol - 1))).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			}
			if (WriteSums) {
				// With totals, the total-time cell is given only a left border.
				RowFrame.get_Cells((2 + NoOfCols)).Borders = FrameTypesUnit.TBorderSet.bsLeft;
			}
			Self.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
			RowFrame.Free();
		}
		
		/// <summary>
		/// Prints each person's tariff and stores it in TariffArray, where PrintTotalAmount reads
		/// it back. On the totals band it also prints caption 8 over the two money columns.
		/// </summary>
		private static void PrintPersonTarif(ref TBudgetPrintState Self, int StartCol, int NoOfCols, bool WriteSums) {
			int Column;
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			RowFrame.Columns = GetColsForTextWidt(StartCol, NoOfCols, WriteSums);
			P1ColsForWithDef(ref Self, RowFrame, (FrameTypesUnit.TBorderSet)0);
			P2ColsForWithDef(StartCol, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)5);
			P3ColsForWithDef(WriteSums, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)0);
			int LastColumn = (StartCol + NoOfCols) - 1;
			for (Column = StartCol; Column <= LastColumn; Column++) {
				Self.TariffArray[Column] = MvUtilsUnit.TMvUtil.GetGridCellFloatValue(Self.AssignmentGridModel, "tariff-floatedit", (Column + 1));
				// Formats the tariff as currency with 0 decimals, using FloatToStrF with precision
				// 10.
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(Self.TariffArray[Column], Borland.Vcl.TFloatFormat.ffCurrency, 10, 0), RowFrame.get_Cells((2 + (Column - StartCol - 1))).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			}
			// Caption 8 and the money-column borders are set only on the totals band, and only if
			// the caption file has more than 8 entries.
			if ((WriteSums && (Self.StringList.Count > 8))) {
				if ((NoOfCols > 0)) {
					// The total-time cell gets a left border only when person columns come before
					// it.
					RowFrame.get_Cells((2 + NoOfCols)).Borders = FrameTypesUnit.TBorderSet.bsLeft;
				}
				// Top-left on money-this-year and top-right on money-previous-year frame the two
				// cells as one group under the shared caption.
				RowFrame.get_Cells(((2 + NoOfCols) + 3)).Borders = FrameTypesUnit.TBorderSet.brdsTopLeft;
				RowFrame.get_Cells(((2 + NoOfCols) + 4)).Borders = FrameTypesUnit.TBorderSet.brdsTopRight;
				Self.Report.TextPrint(Self.StringList.get_Strings(8), RowFrame.get_Cells(((2 + NoOfCols) + 2)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			}
			Self.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
			RowFrame.Free();
		}
		
		/// <summary>
		/// Prints the main column headings: code and description captions, each person's initials
		/// and, on the totals band, the five totals captions. If the caption file has 9 or fewer
		/// entries, only an empty framed row is printed.
		/// </summary>
		private static void PrintPersonNames(ref TBudgetPrintState Self, int StartCol, int NoOfCols, bool WriteSums) {
			int Column;
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			RowFrame.Columns = GetColsForTextWidt(StartCol, NoOfCols, WriteSums);
			P1ColsForWithDef(ref Self, RowFrame, (FrameTypesUnit.TBorderSet)7);
			P2ColsForWithDef(StartCol, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)5);
			P3ColsForWithDef(WriteSums, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)7);
			if ((Self.StringList.Count > 9)) {
				Self.Report.TextPrint(Self.StringList.get_Strings(0), 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
				Self.Report.TextPrint(Self.StringList.get_Strings(1), RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
				int LastColumn = (StartCol + NoOfCols) - 1;
				for (Column = StartCol; Column <= LastColumn; Column++) {
					// Initials start at the left edge of each person cell, 2 units past the end of
					// cell 1+offset.
					Self.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Self.AssignmentGridModel, "initials-edit", (Column + 1)), RowFrame.get_Cells((1 + (Column - StartCol))).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
				}
				if (WriteSums) {
					// total time
					Self.Report.TextPrint(Self.StringList.get_Strings(3), RowFrame.get_Cells((1 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					// start date
					Self.Report.TextPrint(Self.StringList.get_Strings(5), RowFrame.get_Cells((2 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					// date end
					Self.Report.TextPrint(Self.StringList.get_Strings(6), RowFrame.get_Cells((3 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					// money budget performed this year
					Self.Report.TextPrint(Self.StringList.get_Strings(9), RowFrame.get_Cells((4 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					// money budget performed last year
					Self.Report.TextPrint(Self.StringList.get_Strings(9), RowFrame.get_Cells((5 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
				}
			}
			// The row is emitted whatever the caption count, so the frame lines stay unbroken.
			Self.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
			RowFrame.Free();
		}
		
		/// <summary>
		/// Prints a second heading row. The code, description and person cells get empty text, and
		/// on the totals band the totals sub-captions are printed when the file has more than 11
		/// entries.
		/// </summary>
		private static void PrintSubHeadings(ref TBudgetPrintState Self, int StartCol, int NoOfCols, bool WriteSums) {
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			RowFrame.Columns = GetColsForTextWidt(StartCol, NoOfCols, WriteSums);
			P1ColsForWithDef(ref Self, RowFrame, (FrameTypesUnit.TBorderSet)13);
			P2ColsForWithDef(StartCol, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)13);
			P3ColsForWithDef(WriteSums, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)13);
			// Empty text at each left edge keeps those cells blank while the frame is still drawn
			// for the row.
			Self.Report.TextPrint("", 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			Self.Report.TextPrint("", RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			int Column;
			int LastColumn = (StartCol + NoOfCols) - 1;
			for (Column = StartCol; Column <= LastColumn; Column++) {
				Self.Report.TextPrint("", RowFrame.get_Cells((2 + (Column - StartCol - 1))).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			}
			if ((Self.StringList.Count > 11)) {
				if (WriteSums) {
					// total time
					Self.Report.TextPrint(Self.StringList.get_Strings(4), RowFrame.get_Cells((1 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					// date start
					Self.Report.TextPrint(Self.StringList.get_Strings(7), RowFrame.get_Cells((2 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					// date end
					Self.Report.TextPrint(Self.StringList.get_Strings(7), RowFrame.get_Cells((3 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					// money budget performed this year
					Self.Report.TextPrint(Self.StringList.get_Strings(10), RowFrame.get_Cells((4 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
					// money budget performed last year
					Self.Report.TextPrint(Self.StringList.get_Strings(11), RowFrame.get_Cells((5 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
				}
			}
			Self.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
			RowFrame.Free();
		}
		
		/// <summary>
		/// Prints one budget operation: its code and text, then each band person's hours, and on
		/// the totals band the operation's hours, dates and costs. Person hours are added to
		/// SumTimeArray on every band, but the operation sums are added only on the totals band.
		/// </summary>
		private static void PrintBudgetOperation(ref TBudgetPrintState Self, int Row, int StartCol, int NoOfCols, bool WriteSums) {
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			RowFrame.Columns = GetColsForTextWidt(StartCol, NoOfCols, WriteSums);
			P1ColsForWithDef(ref Self, RowFrame, (FrameTypesUnit.TBorderSet)13);
			P2ColsForWithDef(StartCol, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)13);
			P3ColsForWithDef(WriteSums, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)13);
			Self.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Self.GridModel, "code", Row), 2d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
			Self.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Self.GridModel, "text", Row), RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
			int Column;
			double AssignmentsTime;
			int LastColumn = (StartCol + NoOfCols) - 1;
			for (Column = StartCol; Column <= LastColumn; Column++) {
				string APersonID = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Self.AssignmentGridModel, "guid", (Column + 1));
				// The budget grid has one column per person, named by that person's guid. This
				// call reads the hours this operation assigns to the person.
				AssignmentsTime = MvUtilsUnit.TMvUtil.GetGridCellFloatValue(Self.GridModel, APersonID, Row);
				// Running total per person over all operation rows. PrintTotalTime prints it, and
				// PrintTotalAmount multiplies it by the tariff.
				Self.SumTimeArray[Column] = Self.SumTimeArray[Column] + AssignmentsTime;
				// Right-aligned to 2 units inside the person cell's right edge. The number is
				// formatted with thousands separators and no decimals.
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(AssignmentsTime, Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((2 + (Column - StartCol))).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight);
			}
			if (WriteSums) {
				// budget operation hours
				double Hours = MvUtilsUnit.TMvUtil.GetGridCellFloatValue(Self.GridModel, "tot-operation-hours", Row);
				// Hours are right-aligned in the total-time cell. The start and end strings below
				// start at the left edges of the two date cells.
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(Hours, Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((2 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight);
				Self.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Self.GridModel, "start", Row), RowFrame.get_Cells((2 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
				Self.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(Self.GridModel, "end", Row), RowFrame.get_Cells((3 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
				// costs
				double Cost = MvUtilsUnit.TMvUtil.GetGridCellFloatValue(Self.GridModel, "cost", Row);
				// Cost goes in the money-this-year cell (5+NoOfCols) and last year's cost in the
				// money-previous-year cell (6+NoOfCols).
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(Cost, Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((5 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight);
				double CostOldVersion = MvUtilsUnit.TMvUtil.GetGridCellFloatValue(Self.GridModel, "cost-last-year", Row);
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(CostOldVersion, Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((6 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight);
				// These sums grow only on the totals band. That is enough because that band prints
				// every operation row before PrintTotalTime and PrintTotalAmount.
				Self.SumBudgetOperationHours = (Self.SumBudgetOperationHours + Hours);
				Self.SumBudgetOperationCost = (Self.SumBudgetOperationCost + Cost);
				Self.SumBudgetOperationCostLastYear = (Self.SumBudgetOperationCostLastYear + CostOldVersion);
			}
			Self.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
			RowFrame.Free();
		}
		
		/// <summary>
		/// Prints the time total row: caption 12 when present, the summed hours per person for this
		/// band and, on the totals band, the summed operation hours. The remaining totals cells get
		/// empty text.
		/// </summary>
		private static void PrintTotalTime(ref TBudgetPrintState Self, int StartCol, int NoOfCols, bool WriteSums) {
			int Column;
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			RowFrame.Columns = GetColsForTextWidt(StartCol, NoOfCols, WriteSums);
			P1ColsForWithDef(ref Self, RowFrame, (FrameTypesUnit.TBorderSet)0);
			P2ColsForWithDef(StartCol, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)0);
			P3ColsForWithDef(WriteSums, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)0);
			if ((Self.StringList.Count > 12)) {
				Self.Report.TextPrint(Self.StringList.get_Strings(12), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			}
			Self.Report.TextPrint("", RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
			int LastColumn = (StartCol + NoOfCols) - 1;
			for (Column = StartCol; Column <= LastColumn; Column++) {
				// SumTimeArray is already complete here, because every operation row of this band
				// ran before this call.
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(Self.SumTimeArray[Column], Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((2 + (Column - StartCol))).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight);
			}
			if (WriteSums) {
				// Sum of tot-operation-hours over all operation rows.
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(Self.SumBudgetOperationHours, Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((2 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight);
				Self.Report.TextPrint("", RowFrame.get_Cells((2 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
				Self.Report.TextPrint("", RowFrame.get_Cells((3 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
				Self.Report.TextPrint("", RowFrame.get_Cells((5 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight);
				Self.Report.TextPrint("", RowFrame.get_Cells((6 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight);
			}
			Self.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
			RowFrame.Free();
		}
		
		/// <summary>
		/// Prints the amount total row: caption 13 when present, each person's summed hours times
		/// tariff and, on the totals band, the summed costs for this year and last year.
		/// </summary>
		private static void PrintTotalAmount(ref TBudgetPrintState Self, int StartCol, int NoOfCols, bool WriteSums) {
			int Column;
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			RowFrame.Columns = GetColsForTextWidt(StartCol, NoOfCols, WriteSums);
			P1ColsForWithDef(ref Self, RowFrame, (FrameTypesUnit.TBorderSet)0);
			P2ColsForWithDef(StartCol, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)0);
			P3ColsForWithDef(WriteSums, NoOfCols, RowFrame, (FrameTypesUnit.TBorderSet)0);
			if ((Self.StringList.Count > 13)) {
				Self.Report.TextPrint(Self.StringList.get_Strings(13), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			}
			Self.Report.TextPrint("", RowFrame.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
			double Result;
			int LastColumn = (StartCol + NoOfCols) - 1;
			for (Column = StartCol; Column <= LastColumn; Column++) {
				// Amount per person = summed hours × tariff. Example: 12.5 h at 80 gives 1000,
				// printed without decimals.
				Result = (Self.SumTimeArray[Column] * Self.TariffArray[Column]);
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(Result, Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((2 + (Column - StartCol))).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight);
			}
			if (WriteSums) {
				Self.Report.TextPrint("", RowFrame.get_Cells((2 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taRight);
				Self.Report.TextPrint("", RowFrame.get_Cells((2 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
				Self.Report.TextPrint("", RowFrame.get_Cells((3 + NoOfCols)).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
				// The cost sums are printed under the money-this-year and money-previous-year
				// cells, in the same cells the operation rows used.
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(Self.SumBudgetOperationCost, Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((5 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight);
				Self.Report.TextPrint(Borland.Vcl.Units.SysUtils.FloatToStrF(Self.SumBudgetOperationCostLastYear, Borland.Vcl.TFloatFormat.ffNumber, 10, 0), RowFrame.get_Cells((6 + NoOfCols)).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taRight);
			}
			Self.Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
			RowFrame.Free();
		}
	}
}

namespace PrintAssignmentEntryUnit {
    using System;
    using Borland.Delphi;
    using Borland.Vcl;
    using AuditPrint;
    using MvModelUnit;
    
    /// <summary>
    /// Working state of one PrintBudget call. It is passed by reference to every row printer, so
    /// the sums and arrays they change are kept between rows and bands.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("PrintAssignmentEntryUnit")]
    [Borland.Delphi.TRecordAttribute()]
    internal struct TBudgetPrintState {
        
        #pragma warning disable 649
        /// <summary>
        /// The report that every budget row is printed into.
        /// </summary>
        public AuditPrint.TAuditMvPrintout Report;
        
        /// <summary>
        /// Captions from BudgetPlanning.txt, read by index. Most printers check Count before
        /// reading an index.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: TStringList")]
        public Borland.Vcl.TStringList StringList;
        
        /// <summary>
        /// Staff grid read with 1-based rows. Row c+1 supplies the guid, initials and tariff of
        /// person column c.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: TGridMd")]
        public MvModelUnit.TGridMd AssignmentGridModel;
        
        /// <summary>
        /// Tariff per person column, filled by PrintPersonTarif and read by PrintTotalAmount.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: Double")]
        public double[] TariffArray;
        
        /// <summary>
        /// Hours per person column summed over the operation rows, starting at 0.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: Double")]
        public double[] SumTimeArray;
        
        /// <summary>
        /// Sum of tot-operation-hours, added to only on the totals band.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: Double")]
        public double SumBudgetOperationHours;
        
        /// <summary>
        /// Sum of this year's cost, added to only on the totals band.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: Double")]
        public double SumBudgetOperationCost;
        
        /// <summary>
        /// Sum of last year's cost, added to only on the totals band.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: Double")]
        public double SumBudgetOperationCostLastYear;
        
        /// <summary>
        /// Width of the description cell. PrintBudget computes it once, and P1ColsForWithDef uses
        /// it for every row of every band.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: Integer")]
        public int DescriptionUsedWidth;
        
        /// <summary>
        /// The budget-grid model: one row per operation, with code, text, dates, costs and one
        /// hours column per person guid.
        /// </summary>
        [Borland.Delphi.TFieldAttribute("DelphiType: TGridMd")]
        public MvModelUnit.TGridMd GridModel;
        #pragma warning restore 649
    }
}
