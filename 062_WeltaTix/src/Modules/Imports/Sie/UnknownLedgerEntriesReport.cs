/*
 * Builds a printable report of accounts whose financial-year balances contain unknown ledger
 * entries. The constructor collects rows for financial year indexes 0 to DefaultNumberOfYears-1
 * into unknownLedgerList, sorted by account. The Header and Body overrides print those rows in
 * five columns, whose positions come from adding fixed widths to a running offset.
 * CheckIfUnknownLedgersExist tests for the same condition without building rows. PrintReport
 * creates the report in landscape and then previews or prints it.
 */
using Borland.Vcl;
using System;
using System.Collections.Generic;
using WeltaTix.Properties;

namespace WeltaTix.Modules.Imports.Sie
{
    public class UnknownLedgerEntriesReport : AuditPrint.TAuditPrintout
    {
        private AuditStorageUnit.TAuditStorageUnit auditStorageUnit;
        /// <summary>
        /// These column widths are added to the running print offset by the column helpers. Header
        /// and Body use the same widths so that headings and values line up.
        /// </summary>
        private const int AccountColWidth = 15;
        private const int AccountNameColWidth = 105;
        private const int FinacialYearColWidth = 25;
        private const int UnknownAmountColWidth = 40;
        private const int YearChangeAmountColWidth = 40;

        /// <summary>
        /// This is the number of financial year indexes, starting at 0, examined by the constructor
        /// and by default by CheckIfUnknownLedgersExist.
        /// </summary>
        private const int DefaultNumberOfYears = 2;

        private string caption;
        private List<UnknownLedgersObj> unknownLedgerList;

        public UnknownLedgerEntriesReport(
            DataProviderInterfaceUnit.IDataProvider DataProvider, string ReportName, string 
            HeaderGroupText, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) :
            base(DataProvider, ReportName, HeaderGroupText, AppStorageUnit)
        {
            auditStorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;

            unknownLedgerList = new List<UnknownLedgersObj>();

            // Rows are gathered once here, so the report shows the data as it was when the report
            // was constructed.
            GetUnknownLedgerEntries(DefaultNumberOfYears);
        }
        #region private

        private string DateAsString(DateTime d)
        {
            return d.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Walks financial year indexes from 0 up to maxYear-1. It skips indexes that have no year
        /// id or no journal entries. For the remaining years, each account whose balance has a
        /// non-zero unknown ledger amount becomes one row. It returns whether this call added any
        /// row.
        /// </summary>
        private bool GetUnknownLedgerEntries(int maxYear)
        {
            bool unkownLedgersExists = false;

            int financialYearId;
            int i = 0;
            AccountsManagerInterfaceUnit.IAccountsManager accountsManager = 
                auditStorageUnit.AccountsManager;

            FinancialYearsManagerUnit.TFinancialYearsManager financialYearManager = 
                auditStorageUnit.FinancialYears;

            while (i < maxYear)
            {
                // A result of -1 means there is no financial year at this index.
                financialYearId = auditStorageUnit.GetFinancialYearUniqueId(i);

                if (financialYearId != -1)
                {
                    if (accountsManager.AnyJournalEntriesExist(financialYearId))
                    {
                        AccountsManagerInterfaceUnit.IAccountQuery AccountQuery = accountsManager.NewAccountQuery();
                        AccountQuery.SetFinancialYearUniqueId(financialYearId);
                        AccountsManagerInterfaceUnit.IAccountList accountList = accountsManager.GetAccountList(AccountQuery);

                        for (int k = 0; k < accountList.GetCount(); k++)
                        {
                            string account = accountList.GetAccount(k).AccountId;
                            AccountsManagerInterfaceUnit.IBalance balance = 
                                accountList.GetAccount(k).GetFinancialYearBalance(financialYearId);

                            if (balance.GetUnknownLedgerEntries() != 0)
                            {
                                // The year change excluding unknown entries is closing minus
                                // opening minus the unknown amount. For example, closing 500,
                                // opening 200 and unknown 120 give 180.
                                decimal yearchangeAmount = (decimal)(balance.GetClosing() - 
                                    balance.GetOpening() - balance.GetUnknownLedgerEntries());

                                // The year column joins the start and end dates of the financial
                                // year at the same index i with "/".
                                unknownLedgerList.Add(new UnknownLedgersObj(
                                    accountList.GetAccount(k).GetAccountName(), 
                                    account, 
                                    (decimal)balance.GetClosing(), 
                                    (decimal)balance.GetOpening(),
                                    DateAsString(financialYearManager.get_FinancialYears(i).GetStartDate()) + "/" 
                                    + DateAsString(financialYearManager.get_FinancialYears(i).GetEndDate()),
                                    (decimal)balance.GetUnknownLedgerEntries(), 
                                    yearchangeAmount));

                                unkownLedgersExists = true;
                            }
                        }
                    }
                }

                i = i + 1;
            }

            // The sort compares account ids as strings, so "100" sorts before "20". Rows for one
            // account end up together, in no guaranteed year order.
            if (unknownLedgerList.Count > 1)
            {
                unknownLedgerList.Sort((p, q) => p.Account.CompareTo(q.Account));
            }

            return unkownLedgersExists;
        }

        #endregion 

        #region TAuditPrintout overrides

        /// <summary>
        /// Prints three description lines and a blank row, then two heading rows over the same
        /// column positions. The second heading row carries only the continuation of the last
        /// column's heading. Each heading row ends with a row frame whose first cell gets a gray
        /// background value.
        /// </summary>
        public override void Header(int aPage)
        {
            base.Header(aPage);

            TextPrint(Resources.UnknownLedgerEntriesReport_Description1, 0, "BM", ReportTypesUnit.TTabAlignment.taLeft);
            NewRow();
            TextPrint(Resources.UnknownLedgerEntriesReport_Description2, 0, "BM", ReportTypesUnit.TTabAlignment.taLeft);
            NewRow();
            TextPrint(Resources.UnknownLedgerEntriesReport_Description3, 0, "BM", ReportTypesUnit.TTabAlignment.taLeft);
            NewRow();
            NewRow();

            // Left-aligned columns print at the current offset and then advance. Right-aligned
            // columns advance first and print at the new offset, which is the column's right edge.
            // For example, the unknown amount heading is right-aligned at 15+105+25+40 = 185.
            int numOffset = 0;

            PrintTextCol(Resources.UnknownLedgerEntriesReport_AccountNo, "BM", ref numOffset, AccountColWidth);
            PrintTextCol(Resources.UnknownLedgerEntriesReport_AccountName, "BM", ref numOffset, AccountNameColWidth);
            PrintTextCol(Resources.UnknownLedgerEntriesReport_FinancialYear, "BM", ref numOffset, FinacialYearColWidth);
            PrintTextCol_RightAligned(Resources.UnknownLedgerEntriesReport_UnknownLedgers, "BM", ref numOffset, UnknownAmountColWidth);
            PrintTextCol_RightAligned(
                Resources.UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers1, "BM", ref numOffset, 
                YearChangeAmountColWidth);

            CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            rowFrame.get_Cells(0).GrayBackground = 10.0;
            NewRow(rowFrame);

            // The offset is reset so the second heading row uses exactly the positions of the
            // first.
            numOffset = 0;

            PrintTextCol(" ", "BM", ref numOffset, AccountColWidth);
            PrintTextCol(" ", "BM", ref numOffset, AccountNameColWidth);
            PrintTextCol(" ", "BM", ref numOffset, FinacialYearColWidth);
            PrintTextCol_RightAligned(" ", "BM", ref numOffset, UnknownAmountColWidth);
            PrintTextCol_RightAligned(
                Resources.UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers2, "BM", ref numOffset, 
                YearChangeAmountColWidth);

            rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            rowFrame.get_Cells(0).GrayBackground = 10.0;
            NewRow(rowFrame);
        }

        /// <summary>
        /// Prints one row per collected entry in sorted order. Amounts go through PrintNumCol, so
        /// they end at the same right edge as the right-aligned headings.
        /// </summary>
        public override void Body()
        {
            for (int k = 0; k < unknownLedgerList.Count; k++)
            {
                int numOffset = 0;

                PrintTextCol(unknownLedgerList[k].Account, "NM", ref numOffset, AccountColWidth);
                PrintTextCol(unknownLedgerList[k].AccountName, "NM", ref numOffset, AccountNameColWidth);
                PrintTextCol(unknownLedgerList[k].FinacialYear, "NM", ref numOffset, FinacialYearColWidth);
                PrintNumCol(unknownLedgerList[k].UnknownAmount, "NM", ref numOffset, UnknownAmountColWidth);
                PrintNumCol(unknownLedgerList[k].YearChangeAmount, "NM", ref numOffset, YearChangeAmountColWidth);

                NewRow();
            }
        }
        #endregion

        #region public 

        /// <summary>
        /// Examines the same year indexes as the constructor but uses the accounts manager's
        /// aggregate tests instead of building rows. It returns true at the first year that has
        /// both unknown ledger balances and journal entries. appStorageUnit must be a
        /// TAuditStorageUnit.
        /// </summary>
        public static bool CheckIfUnknownLedgersExist(
            BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, int maxYear = DefaultNumberOfYears)
        {
            AuditStorageUnit.TAuditStorageUnit appStorage = appStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            AccountsManagerInterfaceUnit.IAccountsManager accountsManager = appStorage.AccountsManager;

            int financialYearId;
            bool unknownLedgersExists;

            int i = 0;
            while (i < maxYear)
            {
                financialYearId = appStorage.GetFinancialYearUniqueId(i);

                if (financialYearId != -1)
                {
                    unknownLedgersExists = accountsManager.AnyUnknownLedgerEntriesBalancesExist(financialYearId) 
                        && accountsManager.AnyJournalEntriesExist(financialYearId);
                    
                    if (unknownLedgersExists)
                        return true;
                }
                i = i + 1;
            }
            return false;
        }

        public int GetWidth()
        {
            return 0;
        }

        /// <summary>
        /// Despite its name, columnIndex is a width. The offset advances before printing, so the
        /// number is right-aligned at the column's right edge, matching PrintTextCol_RightAligned.
        /// A new number format is built on each call.
        /// </summary>
        public void PrintNumCol(decimal value, string font, ref int currPos, int columnIndex)
        {
            FormatListUnit.TFormatFloat numFormat = new FormatListUnit.TFormatFloat(
                CyveviaFormattingUnit.TShowZero.szNo, 
                CyveviaFormattingUnit.TShowThousandOptions.ZeroThousand, "", false, 
                CyveviaFormattingUnit.TDecimalSeparator.dsNormalComma, 2, 2);

            currPos = currPos + columnIndex;
            NumberPrint((double)value, currPos, font, ReportTypesUnit.TTabAlignment.taRight, numFormat);      
        }

        /// <summary>
        /// Prints at the current offset and then moves the offset past the column, so the next
        /// column starts where this one ends.
        /// </summary>
        public void PrintTextCol(string txt, string font, ref int currPos, int columnIndex)
        {
            TextPrint(txt, currPos, font, ReportTypesUnit.TTabAlignment.taLeft);
            currPos = currPos + columnIndex;
        }

        public void PrintTextCol_RightAligned(string txt, string font, ref int currPos, int columnIndex)
        {
            currPos = currPos + columnIndex;
            TextPrint(txt, currPos, font, ReportTypesUnit.TTabAlignment.taRight);
        }

        /// <summary>
        /// Sets landscape both on the report and on the shared generator's printer device before
        /// any output. Preview shows the report once. Otherwise it is printed numberOfPrintOuts
        /// times, so zero or a negative count prints nothing.
        /// </summary>
        public static void PrintReport(
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool preView, int numberOfPrintOuts = 1)
        {
            AuditStorageUnit.TAuditStorageUnit appStorage = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            AccountsManagerInterfaceUnit.IAccountsManager accountsManagerInterface = appStorage.AccountsManager;

            DataProviderInterfaceUnit.IDataProvider DataProvider = appStorage.GetDataProvider();
            UnknownLedgerEntriesReport report = new UnknownLedgerEntriesReport(
                appStorage.GetDataProvider(), Resources.UnknownLedgerEntriesReport_Title, "", AppStorageUnit);
            report.DefaultPageOrientation = TPrinterOrientation.poLandscape;
            ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(null).PrinterDevice.
                SetPaperOrientation(TPrinterOrientation.poLandscape);

            if (preView)
                ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(null).Preview(report);
            else
            {
                for (int k = 0; k < numberOfPrintOuts; k++)
                    ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(null).Print(report);
            }
        }
        #endregion

        /// <summary>
        /// Holds one report row. Body prints the account, name, year, unknown amount and year
        /// change; the opening and closing balances are stored but not printed.
        /// </summary>
        public class UnknownLedgersObj
        {
            public string AccountName { get; private set; }
            public string Account { get; private set; }
            public decimal ClosingBalanceAmount { get; private set; }
            public decimal OpeningBalanceAmount { get; private set; }
            public string FinacialYear { get; private set; }
            public decimal UnknownAmount { get; private set; }
            public decimal YearChangeAmount { get; private set; }

            public UnknownLedgersObj(string accountName, 
                string account, 
                decimal closingBalanceAmount, 
                decimal openingBalanceAmount, 
                string finacialYear, 
                decimal unknownAmount, 
                decimal yearChangeAmount)
            {
                this.AccountName = accountName;
                this.Account = account;
                this.ClosingBalanceAmount = closingBalanceAmount;
                this.OpeningBalanceAmount = openingBalanceAmount;
                this.FinacialYear = finacialYear;
                this.UnknownAmount = unknownAmount;
                this.YearChangeAmount = yearChangeAmount;
            }
        }
    }
}
