/*
 * Prints the import control. Each import in the stored import history gets a bold line with its
 * date and file name. For each of seven tabs that holds errors, that tab's caption, column
 * captions and error rows follow. Body prints a stand-alone report under its own title, while
 * PrintNoPageBreakReportPart writes the same content into another report under the item's caption.
 * The column positions that PrintTab works out are passed to each error's PrintRow, so a tab's
 * column order must match the order in which its error type prints its fields.
 */
using System.Collections.Generic;
using ISieImportControlServiceUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// The import control's printout: each import of the document's import history (date and file) with what its checks
    /// found, tab by tab as the import-control dialog shows them (heading, column captions, one row per error).
    /// </summary>
    public class SieImportControlReport : AuditPrint.TAuditPrintout
    {
        private readonly AuditStorageUnit.TAuditStorageUnit auditStorageUnit;

        public SieImportControlReport(DataProviderInterfaceUnit.IDataProvider dataProvider, AuditStorageUnit.TAuditStorageUnit auditStorageUnit)
            : base(dataProvider, Properties.Resources.SieImportControlView_Title, "", auditStorageUnit)
        {
            this.auditStorageUnit = auditStorageUnit;
        }

        public override void Body()
        {
            PrintHeadline(FReportName);
            PrintImports(this);
        }

        /// <summary>Prints the import control into the report (the no-page-break printout), under the item's caption.</summary>
        public void PrintNoPageBreakReportPart(MvNavigationTreeUnit.TCommandItemMd itemMd, AuditPrint.TAuditPrintout report)
        {
            report.PrintHeadline(itemMd.Caption);
            PrintImports(report);
        }

        void PrintImports(AuditPrint.TAuditPrintout report)
        {
            // The history is fetched again on every print, so the output shows what is stored at
            // that moment.
            foreach (IImportHistory import in auditStorageUnit.AuditManager.InsertImportControlModel().ImportHistory)
            {
                report.TextPrint(SieImportControl.VisualDate(import.ImportDate) + " " + import.FileName, 0, "BM");
                report.NewRow();
                // A view model is built for each import from that import's errors alone, so the
                // tabs of one import never show the errors of another.
                SieImportControlViewModel tabs = new SieImportControlViewModel(auditStorageUnit, import.Errors, import.FileName, false,
                    TSieImportControlTabIndex.None);
                // This array fixes the order in which the tabs print. A tab with no errors prints
                // nothing, not even its caption.
                foreach (TabInfo tab in new[] { tabs.SieOpeningTestInfo, tabs.SieClosingTestInfo, tabs.SieFileYearTestInfo, tabs.SieKTYPInfo,
                    tabs.DuplicatedVouchersInfo, tabs.IncorrectBalanceInfo, tabs.SieFileJournalEntryNotBalancedTestInfo })
                    if (tab.Source.Count > 0)
                        PrintTab(report, tab);
                report.NewRow();
            }
        }

        static void PrintTab(AuditPrint.TAuditPrintout report, TabInfo tab)
        {
            report.TextPrint(tab.TabCaption, 0, "BM");
            report.NewRow();
            List<double> posList = new List<double>();
            // pos is the running left edge of the next column, and each column adds its
            // PrintColumnWidth to it.
            int pos = 0;
            foreach (ColumnInfo column in tab.Columns)
            {
                // A right-aligned column is anchored at its right edge. With widths 20, 60 and 30,
                // where only the third is right-aligned, posList becomes 0, 20 and 110.
                if (column.Alignment == Borland.Vcl.TAlignment.taRightJustify)
                {
                    report.TextPrint(column.Caption, pos + column.PrintColumnWidth, "BM", ReportTypesUnit.TTabAlignment.taRight);
                    posList.Add(pos + column.PrintColumnWidth);
                }
                else
                {
                    report.TextPrint(column.Caption, pos, "BM");
                    posList.Add(pos);
                }
                pos += column.PrintColumnWidth;
            }
            report.NewRow();
            // When PrintRows is false, only the caption and the column captions are printed, even
            // though the tab has errors.
            if (tab.PrintRows)
                foreach (TSieImportError error in tab.Source)
                    error.PrintRow(report, posList);
            report.NewRow();
        }
    }
}
