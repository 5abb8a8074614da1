using System.Collections.Generic;
using System.Data.Common;
using AccountsDbUnit;
using Borland.Delphi;
using Borland.Vcl;

namespace AccountLedgerEntryFrameUnit
{
    /// <summary>
    /// A frame listing an account's ledger entries of a financial year ("date  voucher  text  amount" a line, in date
    /// order) with their debit and credit sums and the balance's change.
    /// </summary>
    [Borland.Delphi.TUnitName("AccountLedgerEntryFrameUnit")]
    public class TAccountLedgerEntryFrame : TFrame
    {
        public TListBox LedgerEntriesListBox;
        public int AccountUniqueId = -1;
        public int FinancialYearUniqueId = -1;

        public TAccountLedgerEntryFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            LedgerEntriesListBox = new TListBox(this);
            LedgerEntriesListBox.Parent = this;
            LedgerEntriesListBox.Align = TAlign.alClient;
        }

        /// <summary>Lists the account's ledger entries of the year, read on the accounts database's thread, with their sums.</summary>
        public void GetData(AccountsManagerInterfaceUnit.IAccountsManager AccountsManager, out Currency SumDebit, out Currency SumCredit, out Currency BalanceChange)
        {
            TGetDataHelper Helper = new TGetDataHelper(this, 0m, 0m, 0m);
            AccountsManager.ExecuteDelegate(new TCallDB(Helper.GetData), null);
            SumDebit = Helper.SumDebit;
            SumCredit = Helper.SumCredit;
            BalanceChange = Helper.BalanceChange;
        }

        /// <summary>Debit is the positive amounts, credit the negative ones (as a negative sum), the change their total.</summary>
        internal void GetData_(TAccountsDatabase DB, ref Currency SumDebit, ref Currency SumCredit, ref Currency BalanceChange)
        {
            List<string> Lines = new List<string>();
            decimal Debit = 0, Credit = 0;
            DbDataReader Reader = DB.InitDataReader("SELECT JournalEntries.JournalEntryId, LedgerEntries.LedgerEntryDate, LedgerEntries.LedgerEntryText, LedgerEntries.Amount " +
                "FROM (LedgerEntries INNER JOIN JournalEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId) " +
                "INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId " +
                "WHERE LedgerEntries.AccountUniqueId = ? AND Periods.FinancialYearUniqueId = ? ORDER BY LedgerEntries.LedgerEntryDate, LedgerEntries.UniqueId",
                AccountUniqueId, FinancialYearUniqueId);
            try
            {
                while (Reader.Read())
                {
                    decimal Amount = TAccountsDatabase.ReadCurrency(Reader, "Amount");
                    if (Amount > 0)
                        Debit += Amount;
                    else
                        Credit += Amount;
                    Lines.Add(((System.DateTime)TAccountsDatabase.ReadDate(Reader, "LedgerEntryDate")).ToString("yyyy-MM-dd") + "  " +
                        TAccountsDatabase.ReadString(Reader, "JournalEntryId") + "  " + TAccountsDatabase.ReadString(Reader, "LedgerEntryText") + "  " + Amount.ToString("0.00"));
                }
            }
            finally
            {
                Reader.Close();
                Reader.Dispose();
            }
            LedgerEntriesListBox.Items.Clear();
            foreach (string Line in Lines)
                LedgerEntriesListBox.Items.Add(Line);
            SumDebit = Debit;
            SumCredit = Credit;
            BalanceChange = Debit + Credit;
        }
    }
}
