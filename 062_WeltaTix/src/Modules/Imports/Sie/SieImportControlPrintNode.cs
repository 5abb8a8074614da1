/*
 * Shows and prints the results of the SIE import checks. The print node builds a
 * SieImportControlReport and, depending on the static PrintTreeStatus, previews it, prints it, or
 * adds it to a shared no-page-break planning report. SieOpeningDiffFinacialYearError is one error
 * kind: it holds an account's closing and opening balances, saves and loads them as XML, and
 * prints them as a report row. SieImportControlDlg opens the import control window over a
 * SieImportControlViewModel. SieImportTestsReport walks that view model's error groups, prints a
 * caption row for each non-empty group, and passes the computed column positions to each error's
 * PrintRow.
 */
using System;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;


using MvNavigationTreeUnit;
using RePrintTreeClassUnit;
using MvControls1_0_R_Assembly;

using AuditStorageUnit;
using BaseAppStorageUnit;
using AuditPrint;
using SieImportUnit;
using ReportGeneratorManagerUnit;
using AlreVia;
using WpTextControlView;
using WeltaTix.Classes;
using ISieImportControlServiceUnit;
using NoPageBreakReportUnit;

namespace WeltaTix.Modules.Imports.Sie
{
	public class SieImportControlPrintNode : TRePrintNode
	{
		BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		MvNavigationTreeUnit.TCommandItemMd ItemMd;

		public SieImportControlPrintNode(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TCommandItemMd ItemMd)
			: base(ItemMd.Caption, false)
		{
			this.AppStorageUnit = AppStorageUnit;
			this.ItemMd = ItemMd;
		}

		/// <summary>
		/// Nothing happens when NumberOfPrintOuts is zero or less. A preview is shown once no
		/// matter what the count is. A real print sends the same report instance NumberOfPrintOuts
		/// times, so a count of 3 gives three Print calls.
		/// </summary>
		public override void Print(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager, bool IsPreview)
		{
			// The report branches call GetDataProvider on this value, so they need AppStorageUnit
			// to be a TAuditStorageUnit.
			AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
			if (NumberOfPrintOuts > 0)
			{
				SieImportControlReport Report = null;
				switch (RePrintTreeClassUnit.Units.RePrintTreeClassUnit.PrintTreeStatus)
				{
					case TPrintTreePrintingStatus.NormalPrintout:
						CyveviaSystemTypes.TReportBehaviour ReportBehaviour;
						if (IsPreview)
							ReportBehaviour = CyveviaSystemTypes.TReportBehaviour.rbPreview;
						else
							ReportBehaviour = CyveviaSystemTypes.TReportBehaviour.rbPrint;

						Report = new SieImportControlReport(AuditStorageUnit.GetDataProvider(), AuditStorageUnit);
						if (ReportBehaviour == CyveviaSystemTypes.TReportBehaviour.rbPreview)
							ReportGeneratorManager.Preview(Report);
						else
							for (int i = 0; i < NumberOfPrintOuts; i++)
								ReportGeneratorManager.Print(Report, null);
						break;
					// In planning mode nothing is printed directly; the report writes itself as
					// one part of the shared no-page-break report, using ItemMd. If that instance
					// is null, this branch throws.
					case TPrintTreePrintingStatus.PlanningPrintout:
						if (TNoPageBreakReport.Instance != null)
						{
							Report = new SieImportControlReport(AuditStorageUnit.GetDataProvider(), AuditStorageUnit);
							Report.PrintNoPageBreakReportPart(ItemMd, TNoPageBreakReport.Instance);
						}
						else
							throw new Exception("TNoPageBreakReport of wrong type");
						break;
					// Produces no output; HasPrintoutsInStatus also answers false for this status.
					case TPrintTreePrintingStatus.DocPrint:
						break;
				}
			}
		}

		/// <summary>
		/// Tells the print tree which statuses this node produces output in.
		/// </summary>
		public override bool HasPrintoutsInStatus(TPrintTreePrintingStatus Status)
		{
			return Status == TPrintTreePrintingStatus.NormalPrintout || Status == TPrintTreePrintingStatus.PlanningPrintout;
		}
	}

	/// <summary>
	/// Import error for one account that carries a closing balance and an opening balance, each
	/// with its date text, plus their difference.
	/// </summary>
	public class SieOpeningDiffFinacialYearError : SieAccountImportError
	{
		/// <summary>
		/// Starts with zero amounts and empty dates; Read can fill the values in afterwards from
		/// XML.
		/// </summary>
		public SieOpeningDiffFinacialYearError()
		{
			ClosingBalanceAmount = 0;
			ClosingBalanceDate = "";
			OpeningBalanceAmount = 0;
			OpeningBalanceDate = "";
			Diff = 0;
		}
		public SieOpeningDiffFinacialYearError(string accountName, string account, decimal closingBalanceAmount, decimal openingBalanceAmount, string closingBalanceDate, string openingBalanceDate)
			: base(accountName, account)
		{
			ClosingBalanceAmount = closingBalanceAmount;
			ClosingBalanceDate = closingBalanceDate;
			OpeningBalanceAmount = openingBalanceAmount;
			OpeningBalanceDate = openingBalanceDate;
			// Diff is opening minus closing. For example, closing 1000.00 and opening 1250.50 give
			// 250.50, and a lower opening balance gives a negative Diff.
			Diff = openingBalanceAmount - closingBalanceAmount;
		}

		public override void Read(System.Xml.XmlNode element)
		{
			base.Read(element);
			ClosingBalanceAmount = XmlHelper.GetDecimalElement(element, "closing-balance-amount");
			OpeningBalanceAmount = XmlHelper.GetDecimalElement(element, "opening-balance-amount");
			ClosingBalanceDate = XmlHelper.GetTextElement(element, "closing-balance-date");
			OpeningBalanceDate = XmlHelper.GetTextElement(element, "opening-balance-date");
			// Diff is taken from its stored element and not recomputed from the two amounts.
			Diff = XmlHelper.GetDecimalElement(element, "diff");
		}

		/// <summary>
		/// The element names here must match the ones Read looks for, or a saved error would reload
		/// with default values.
		/// </summary>
		public override void Write(System.Xml.XmlNode element)
		{
			base.Write(element);
			XmlHelper.AddDecimalElement(element, "closing-balance-amount", ClosingBalanceAmount);
			XmlHelper.AddDecimalElement(element, "opening-balance-amount", OpeningBalanceAmount);
			XmlHelper.AddTextElement(element, "closing-balance-date", ClosingBalanceDate);
			XmlHelper.AddTextElement(element, "opening-balance-date", OpeningBalanceDate);
			XmlHelper.AddDecimalElement(element, "diff", Diff);
		}

		/// <summary>
		/// Uses posList[0] to posList[4] for account, name, closing, opening and diff, so posList
		/// must hold at least five positions. PrintHeaderRow builds that list from the group's
		/// columns.
		/// </summary>
		public override void PrintRow(AlreVia.TCyveviaReport report, List<double> posList)
		{
			// Amounts always print with exactly two decimals, the normal comma separator and
			// thousands grouping, and zero values are shown rather than left blank.
			FormatListUnit.TFormatFloat FormatFloat = new FormatListUnit.TFormatFloat("");
			FormatFloat.ShowZero = CyveviaFormattingUnit.TShowZero.szAll;
			FormatFloat.ShowThousandOptions = CyveviaFormattingUnit.TShowThousandOptions.stShowAll;
			FormatFloat.ShowThousandCustom = "";
			FormatFloat.ChangeSign = false;
			FormatFloat.DecSeparator = CyveviaFormattingUnit.TDecimalSeparator.dsNormalComma;
			FormatFloat.MinDec = 2;
			FormatFloat.MaxDec = 2;

			report.TextPrint(Account, posList[0], "NM");
			report.TextPrint(AccountName, posList[1], "NM");
			report.NumberPrint((double)ClosingBalanceAmount, posList[2], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
			report.NumberPrint((double)OpeningBalanceAmount, posList[3], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
			report.NumberPrint((double)Diff, posList[4], "NM", ReportTypesUnit.TTabAlignment.taRight, FormatFloat);
			report.NewRow();
		}

		public decimal ClosingBalanceAmount { get; set; }
		public decimal OpeningBalanceAmount { get; set; }
		public string ClosingBalanceDate { get; set; }
		public string OpeningBalanceDate { get; set; }
		public decimal Diff { get; set; }
	}

	public class ColumnInfo
	{
		public ColumnInfo(string caption, int width, Borland.Vcl.TAlignment alignment, int printColumnWidth)
		{
			Caption = caption;
			Width = width;
			Alignment = alignment;
			PrintColumnWidth = printColumnWidth;
		}
		public string Caption { get; set; }
		public int Width { get; private set; }
		public Borland.Vcl.TAlignment Alignment { get; private set; }
		public int PrintColumnWidth { get; private set; }
	}

	public class SieImportControlDlg
	{
		/// <summary>
		/// Returns true only when the window closes with DialogResult true, as the Close button
		/// sets it. Closing any other way leaves the result null or false, which gives false.
		/// </summary>
		public static bool ShowDlg(List<TSieImportError> errorList, BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, string fileName, bool cancelWhenError, TSieImportControlTabIndex startTab)
		{
			Window w = new SieImportControlView();
			w.DataContext = new SieImportControlViewModel(appStorageUnit, errorList, fileName, cancelWhenError, startTab);
			bool? result = w.ShowDialog();

			return result.HasValue && result.Value;
		}
	}

	public class SieImportTestsReport : TAuditPrintout
	{
		SieImportControlViewModel vm;

		public SieImportTestsReport(DataProviderInterfaceUnit.IDataProvider dataProvider, string reportName, SieImportControlViewModel vm, BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit)
			: base(dataProvider, reportName, "", appStorageUnit)
		{
			this.vm = vm;
		}

		/// <summary>
		/// Prints the group header across to the right margin. When PrintRows is set, it also
		/// prints one caption row, advancing pos by each column's PrintColumnWidth. A
		/// left-justified caption starts at its column's start; a right-justified one ends at its
		/// column's end. For example, widths 30 and 50 give positions 0 and 80. A column with any
		/// other alignment adds no position but still moves pos. When PrintRows is false, posList
		/// stays empty.
		/// </summary>
		void PrintHeaderRow(TabInfo info, out List<double> posList)
		{
			LongTextPrint(info.Header, 0, (double)GlueToRightMargin(), "BM");
			int pos = 0;
			posList = new List<double>();
			if (info.PrintRows)
			{
				NewRow();
				foreach (ColumnInfo columnInfo in info.Columns)
				{
					if (columnInfo.Alignment == Borland.Vcl.TAlignment.taLeftJustify)
					{
						TextPrint(columnInfo.Caption, pos, "BM");
						posList.Add(pos);
					}
					else if (columnInfo.Alignment == Borland.Vcl.TAlignment.taRightJustify)
					{
						TextPrint(columnInfo.Caption, pos + columnInfo.PrintColumnWidth, "BM", ReportTypesUnit.TTabAlignment.taRight);
						posList.Add(pos + columnInfo.PrintColumnWidth);
					}
					pos += columnInfo.PrintColumnWidth;
				}

				NewRow();
			}
		}

		/// <summary>
		/// Prints the groups in a fixed order and skips any group with no entries. Every printed
		/// group ends with two empty rows as spacing.
		/// </summary>
		public override void Body()
		{
			List<double> posList;
			if (vm.SieOpeningTestInfo.Source.Count > 0)
			{
				PrintHeaderRow(vm.SieOpeningTestInfo, out posList);

				foreach (TSieImportError error in vm.SieOpeningTestInfo.Source)
				{
					error.PrintRow(this, posList);
				}

				NewRow();
				NewRow();
			}


			if (vm.SieClosingTestInfo.Source.Count > 0)
			{
				PrintHeaderRow(vm.SieClosingTestInfo, out posList);

				foreach (TSieImportError error in vm.SieClosingTestInfo.Source)
				{
					error.PrintRow(this, posList);
				}

				NewRow();
				NewRow();
			}

			if (vm.SieFileYearTestInfo.Source.Count > 0)
			{
				PrintHeaderRow(vm.SieFileYearTestInfo, out posList);

				foreach (TSieImportError error in vm.SieFileYearTestInfo.Source)
				{
					error.PrintRow(this, posList);
				}

				NewRow();
				NewRow();
			}

			if (vm.SieKTYPInfo.Source.Count > 0)
			{
				PrintHeaderRow(vm.SieKTYPInfo, out posList);

				foreach (TSieImportError error in vm.SieKTYPInfo.Source)
				{
					error.PrintRow(this, posList);
				}

				NewRow();
				NewRow();
			}

			if (vm.DuplicatedVouchersInfo.Source.Count > 0)
			{
				PrintHeaderRow(vm.DuplicatedVouchersInfo, out posList);

				foreach (TSieImportError error in vm.DuplicatedVouchersInfo.Source)
				{
					error.PrintRow(this, posList);
				}

				NewRow();
				NewRow();
			}

			if (vm.IncorrectBalanceInfo.Source.Count > 0)
			{
				PrintHeaderRow(vm.IncorrectBalanceInfo, out posList);

				NewRow();
				NewRow();
			}

			if (vm.SieFileJournalEntryNotBalancedTestInfo.Source.Count > 0)
			{
				PrintHeaderRow(vm.SieFileJournalEntryNotBalancedTestInfo, out posList);

				foreach (TSieImportError error in vm.SieFileJournalEntryNotBalancedTestInfo.Source)
				{
					error.PrintRow(this, posList);
				}

				NewRow();
				NewRow();
			}
		}
	}

}
