/*
 * Loads the accounts database into plain in-memory lists for the journal entry tests: accounts
 * with their opening balances, journals, and each journal's entries within a date range, whose
 * rows point back at those accounts. TTaAccountList has to be filled before any journal reads its
 * entries, because each ledger row finds its account by unique id in that list. A row whose
 * account is not in the list gets a null Account. TTaJournalList fills in only each journal's ids;
 * every journal then reads its own entries on request. Each fill empties its list first, so
 * loading again replaces the contents instead of adding to them.
 */
using System;
using System.Collections.Generic;
using AccountsManagerInterfaceUnit;
using Borland.Delphi;

namespace JournalEntryTestUnit
{
    /// <summary>An account as the journal entry tests read it: its id, name and opening balance in the year they run on.</summary>
    public partial class TTaAccount
    {
        /// <summary>
        /// UniqueId is the database key that ledger rows use to find their account. AccountId is
        /// the text that FindAccountById matches.
        /// </summary>
        public int UniqueId;
        public string AccountId = "";
        public string AccountName = "";
        /// <summary>
        /// Opening stays at its default value when no current financial year exists.
        /// </summary>
        public Currency Opening;
    }

    /// <summary>The accounts of the accounts database, read for the tests.</summary>
    public partial class TTaAccountList
    {
        private readonly List<TTaAccount> FItems = new List<TTaAccount>();

        public int Count { get { return FItems.Count; } }
        public TTaAccount this[int Index] { get { return FItems[Index]; } }

        /// <summary>Reads every account with its opening balance in the program's current financial year.</summary>
        public void FillFromDB(TaStatementUnit.ITaNotifyApp AppData)
        {
            // Emptying the list first means a second fill cannot leave duplicates, which the Find
            // methods would otherwise return first.
            FItems.Clear();
            IAccountsManager AccountsManager = AppData.GetAccountsManager();
            IFinancialYear Year = AppData.GetCurrentFinancialYear();
            IAccountList Accounts = AccountsManager.GetAccountList(AccountsManager.NewAccountQuery());
            for (int I = 0; I < Accounts.GetCount(); I++)
            {
                IAccount Account = Accounts.GetAccount(I);
                TTaAccount TaAccount = new TTaAccount { UniqueId = Account.UniqueId, AccountId = Account.AccountId, AccountName = Account.GetAccountName() };
                // With no current financial year the account is still listed, only without an
                // opening balance.
                if (Year != null)
                    TaAccount.Opening = AccountsManager.GetFinancialYearBalance(Account.UniqueId, Year.GetUniqueId()).GetOpening();
                FItems.Add(TaAccount);
            }
        }

        public TTaAccount FindAccountById(string AAccountId)
        {
            // Returns the first account whose id equals the text exactly (ordinal and
            // case-sensitive), or null when none matches, so callers must check for null.
            return FItems.Find(a => a.AccountId == AAccountId);
        }

        public TTaAccount FindAccountByUniqueId(int AUniqueId)
        {
            // The null returned for an unknown unique id goes straight into a ledger row's Account
            // in FillFromDB_.
            return FItems.Find(a => a.UniqueId == AUniqueId);
        }

        public void Dispose()
        {
            FItems.Clear();
        }
    }

    /// <summary>A row of a journal entry: its account and amount (debit positive, credit negative).</summary>
    public partial class TTaLedgerEntry
    {
        /// <summary>
        /// Account may be null when the row's account unique id was not in the account list used
        /// for the fill.
        /// </summary>
        public TTaAccount Account;
        public Currency Amount;
    }

    public partial class TTaLedgerEntryList
    {
        private readonly List<TTaLedgerEntry> FItems = new List<TTaLedgerEntry>();

        public int Count { get { return FItems.Count; } }
        public TTaLedgerEntry this[int Index] { get { return FItems[Index]; } }
        public void Add(TTaLedgerEntry LedgerEntry) { FItems.Add(LedgerEntry); }
        public void Dispose() { FItems.Clear(); }
    }

    /// <summary>A journal entry (voucher): its id, date and rows.</summary>
    public partial class TTaJournalEntry
    {
        public string JournalEntryId = "";
        public TDateTime JournalEntryDate;
        public TTaLedgerEntryList LedgerEntryList { get; private set; } = new TTaLedgerEntryList();
        public void Dispose() { LedgerEntryList.Dispose(); }
    }

    public partial class TTaJournalEntryList
    {
        private readonly List<TTaJournalEntry> FItems = new List<TTaJournalEntry>();

        public int Count { get { return FItems.Count; } }
        public TTaJournalEntry this[int Index] { get { return FItems[Index]; } }
        public void Add(TTaJournalEntry JournalEntry) { FItems.Add(JournalEntry); }

        public void Dispose()
        {
            // Every entry's ledger row list is emptied before the entries themselves are dropped.
            foreach (TTaJournalEntry Entry in FItems)
                Entry.Dispose();
            FItems.Clear();
        }
    }

    /// <summary>A journal (voucher series) with its entries of a period, in date order.</summary>
    public partial class TTaJournal
    {
        public int UniqueId;
        public string JournalId = "";
        public TTaJournalEntryList JournalEntryList { get; private set; } = new TTaJournalEntryList();

        /// <summary>Reads the journal's entries dated from StartDate to EndDate, on the accounts database's thread.</summary>
        public void FillFromDB(TaStatementUnit.ITaNotifyApp AppData, TTaAccountList AccountList, TDateTime StartDate, TDateTime EndDate)
        {
            // The helper carries this journal, the account list and both dates, because the
            // delegate that the accounts manager runs receives none of them directly.
            TTaJournalHelper Helper = new TTaJournalHelper(this, AccountList, StartDate, EndDate);
            AppData.GetAccountsManager().ExecuteDelegate(new AccountsDbUnit.TCallDB(Helper.FillFromDB), null);
        }

        internal void FillFromDB_(AccountsDbUnit.TAccountsDatabase DB, TTaAccountList AccountList, TDateTime StartDate, TDateTime EndDate)
        {
            // Emptying the entries first makes a repeated read replace them rather than append to
            // them.
            JournalEntryList.Dispose();
            AMJournalEntryUnit.TJournalEntryQuery Query = new AMJournalEntryUnit.TJournalEntryQuery(AMConstantsUnit.TAMDbType.adtSQLite);
            // The query is restricted to this journal's entries, and the date range is applied
            // below.
            Query.SetJournalUniqueId(UniqueId);
            AMJournalEntryUnit.TJournalEntryList Entries = new AMJournalEntryUnit.TJournalEntryList(null, Query, DB);
            for (int I = 0; I < Entries.GetCount(); I++)
            {
                IJournalEntry Entry = Entries.GetJournalEntry(I);
                // Only whole days are compared, by flooring each date's value, so the time of day
                // is ignored and both ends are inclusive. For example, with StartDate 45000.9 and
                // an entry at 45000.1, both floor to 45000 and the entry is kept.
                if (Math.Floor((double)Entry.GetJournalEntryDate()) < Math.Floor((double)StartDate) || Math.Floor((double)Entry.GetJournalEntryDate()) > Math.Floor((double)EndDate))
                    continue;
                TTaJournalEntry TaEntry = new TTaJournalEntry { JournalEntryId = Entry.GetJournalEntryId(), JournalEntryDate = Entry.GetJournalEntryDate() };
                AMLedgerEntryUnit.TLedgerEntryQuery LedgerQuery = new AMLedgerEntryUnit.TLedgerEntryQuery(AMConstantsUnit.TAMDbType.adtSQLite);
                // Only the rows of this entry are read, selected by the entry's unique id.
                LedgerQuery.SetJournalEntryUniqueId(Entry.GetUniqueId());
                AMLedgerEntryUnit.TLedgerEntryList Rows = new AMLedgerEntryUnit.TLedgerEntryList(null, LedgerQuery, DB);
                // Each row's account is looked up by unique id in AccountList, which must already
                // be filled. The amount is copied as the row gives it.
                for (int J = 0; J < Rows.GetCount(); J++)
                    TaEntry.LedgerEntryList.Add(new TTaLedgerEntry { Account = AccountList.FindAccountByUniqueId(Rows.GetLedgerEntry(J).GetAccountUniqueId()), Amount = Rows.GetLedgerEntry(J).GetAmount() });
                JournalEntryList.Add(TaEntry);
            }
        }

        public void Dispose()
        {
            JournalEntryList.Dispose();
        }
    }

    /// <summary>The journals of the accounts database (without their entries: each journal reads its own).</summary>
    public partial class TTaJournalList
    {
        private readonly List<TTaJournal> FItems = new List<TTaJournal>();

        public int Count { get { return FItems.Count; } }
        public TTaJournal this[int Index] { get { return FItems[Index]; } }

        public void FillFromDB(TaStatementUnit.ITaNotifyApp AppData)
        {
            // Disposing first empties every journal's entries and then the list itself, so a
            // refill starts from nothing.
            Dispose();
            IAccountsManager AccountsManager = AppData.GetAccountsManager();
            IJournalList Journals = AccountsManager.GetJournalList(AccountsManager.NewJournalQuery());
            // Journals get only their ids here, and their entry lists stay empty until each
            // journal's own FillFromDB runs.
            for (int I = 0; I < Journals.GetCount(); I++)
                FItems.Add(new TTaJournal { UniqueId = Journals.GetJournal(I).GetUniqueId(), JournalId = Journals.GetJournal(I).GetJournalId() });
        }

        public void Dispose()
        {
            foreach (TTaJournal Journal in FItems)
                Journal.Dispose();
            FItems.Clear();
        }
    }

    internal partial class TTaJournalHelper
    {
        public class MetaTTaJournalHelper : __na21253d601aa31a4612b438b
        {
            public MetaTTaJournalHelper() : base(typeof(TTaJournalHelper).TypeHandle) { }
        }
    }
}

namespace JournalEntryTestUnit.Units
{
    [TUnitName("JournalEntryTestUnit")]
    public sealed class JournalEntryTestUnit
    {
    }
}
