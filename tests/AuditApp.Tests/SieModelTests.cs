/*
 * Tests the in-memory SIE model: financial years with their opening, closing and period balances,
 * journals, journal entries and ledger rows. A helper adds a journal entry with one ledger row per
 * amount and takes each unique id from the model, so ids are unique across the model rather than
 * per journal. The tests check lookups by id and date, debit and credit sums, row numbering, the
 * one-way added status, the numeric range of original entry ids, and how years and accounts are
 * ordered.
 */
using Borland.Delphi;
using Borland.Vcl;
using SieModelJournalEntryUnit;
using SieModelLedgerEntryUnit;
using SieModelPart2Unit;
using SieModelUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class SieModelTests
    {
        /// <summary>
        /// The entry and each row get their ids from the model and are added to their parent's
        /// collection after being built; rows follow the order of Amounts.
        /// </summary>
        static TJournalEntry AddEntry(TSieModel Model, TJournal Journal, string OriginalId, params decimal[] Amounts)
        {
            TJournalEntry Entry = new TJournalEntry(Journal, Model.GetNewJournalEntryUniqueId2());
            Entry.JournalEntryOriginalId = OriginalId;
            Journal.JournalEntryCollection.Add(Entry);
            foreach (decimal Amount in Amounts)
            {
                TLedgerEntry Row = new TLedgerEntry(Entry, Model.GetNewLedgerEntryUniqueId2());
                Row.Amount = Amount;
                Entry.LedgerEntryCollection.Add(Row);
            }
            return Entry;
        }

        [Fact]
        public void A_financial_year_holds_balances_and_journals_with_model_wide_unique_ids()
        {
            TSieModel Model = new TSieModel(null);
            // The first argument is the year's unique id, later used by
            // FindFinancialYearByUniqueId; the two TDateTime values are the start and end of the
            // year.
            TFinancialYear Year = Model.AddFinancialYear(0, new TDateTime(44927), new TDateTime(45291));
            Year.AddOpeningBalance("1910", 100m, 0m, "");
            Year.AddClosingBalance("1910", 250m, 0m, "");
            // A balance with a period, kept apart from the opening and closing balances.
            TBalance Period = Year.AddBalance("3010", -500m, 0m, "202301");
            TJournal Journal = Year.AddJournal("A", "Kassa");
            TJournal Other = Year.AddJournal("B", "Bank");

            Assert.Equal("1910", Year.OpeningBalanceCollection[0].AccountId);
            Assert.Equal(250m, (decimal)Year.ClosingBalanceCollection.FindClosingBalance("1910").Amount);
            Assert.Equal("202301", Year.BalanceCollection[0].Period);
            Assert.True(Year.ExistBalanceByUniqueId(Period.UniqueId2));
            // Id lookups are exact: the id after the balance's own is not found.
            Assert.False(Year.ExistBalanceByUniqueId(Period.UniqueId2 + 1));
            // Journals are numbered in the order they are added, starting from 0.
            Assert.Equal(0, Journal.UniqueId2);
            Assert.Equal(1, Other.UniqueId2);
            Assert.Same(Journal, Year.JournalCollection.FindJournalById("A"));

            AddEntry(Model, Journal, "1", 100m, -100m);
            // Rows of 40 and 60 against -100 give a debit sum of 100 and a credit sum of 100, so
            // credit is reported as a positive amount.
            TJournalEntry Entry = AddEntry(Model, Other, "2", 40m, 60m, -100m);
            Assert.True(Year.ExistLedgerEntryByUniqueId(Entry.LedgerEntryCollection[2].UniqueId2));
            Assert.False(Year.ExistLedgerEntryByUniqueId(99));
            Assert.Equal(3, Other.GetNoOfLedgerEntries());
            Assert.Equal(100m, (decimal)Other.GetSumDebit());
            Assert.Equal(100m, (decimal)Other.GetSumCredit());
            Model.Free();
        }

        [Fact]
        public void Ledger_entries_are_numbered_within_their_journal_entry_and_only_turn_from_normal_to_added()
        {
            TSieModel Model = new TSieModel(null);
            TJournal Journal = Model.AddFinancialYear(0, new TDateTime(44927), new TDateTime(45291)).AddJournal("A", "");
            TJournalEntry Entry = AddEntry(Model, Journal, "7", 10m, -10m);
            // Row numbers within an entry follow insertion order from 0.
            Assert.Equal(0, Entry.LedgerEntryCollection[0].OrderNumberWithinJournalEntry);
            Assert.Equal(1, Entry.LedgerEntryCollection[1].OrderNumberWithinJournalEntry);

            TLedgerEntry Row = Entry.LedgerEntryCollection[1];
            Row.Status = TLedgerEntryStatus.lesAdded;
            Assert.True(Row.Added);
            // Setting lesNormal again leaves Added true, so the change to added is one-way.
            Row.Status = TLedgerEntryStatus.lesNormal;
            Assert.True(Row.Added);

            // A journal entry built with the model as its parent instead of a journal fails an
            // assertion.
            Assert.Throws<EAssertionFailed>(() => new TJournalEntry(Model, 1));
        }

        [Fact]
        public void The_original_journal_entry_id_interval_fails_on_an_id_that_is_no_number()
        {
            TSieModel Model = new TSieModel(null);
            TJournal Journal = Model.AddFinancialYear(0, new TDateTime(44927), new TDateTime(45291)).AddJournal("A", "");
            AddEntry(Model, Journal, "12");
            AddEntry(Model, Journal, "7");
            string From, To;
            // Ids are compared as numbers: 7 is below 12, though as text 12 would sort first.
            Assert.True(Journal.GetOrginalJournalEntryIdIntervall(out From, out To));
            Assert.Equal("7", From);
            Assert.Equal("12", To);

            AddEntry(Model, Journal, "x");
            // A non-numeric id makes the call fail and sets From to -1.
            Assert.False(Journal.GetOrginalJournalEntryIdIntervall(out From, out To));
            Assert.Equal("-1", From);
        }

        [Fact]
        public void Financial_years_are_kept_by_date_and_accounts_by_id()
        {
            TSieModel Model = new TSieModel(null);
            TFinancialYear Current = Model.AddFinancialYear(0, new TDateTime(45292), new TDateTime(45657));
            // The previous year is added after the current one but still found as previous, so
            // years are ordered by date, not by insertion.
            TFinancialYear Previous = Model.AddFinancialYear(-1, new TDateTime(44927), new TDateTime(45291));
            Assert.Same(Current, Model.FinancialYearCollection.GetLastFinancialYear());
            Assert.Same(Previous, Model.FinancialYearCollection.GetPreviousFinancialYear(Current));
            Assert.Null(Model.FinancialYearCollection.GetPreviousFinancialYear(Previous));
            // 45000 lies between the previous year's start and end values, so that year is found.
            Assert.Same(Previous, Model.FinancialYearCollection.FindFinancialYearByDate(new TDateTime(45000)));
            Assert.Same(Current, Model.FinancialYearCollection.FindFinancialYearByUniqueId(0, false));
            Assert.Null(Model.FinancialYearCollection.FindFinancialYearByUniqueId(2, false));
            // With the second argument true, a missing id throws instead of returning null.
            Assert.Throws<System.Exception>(() => Model.FinancialYearCollection.FindFinancialYearByUniqueId(2, true));

            Model.AddAccountIfNotExists("3010", "Försäljning");
            Model.AddAccountIfNotExists("1910", "Kassa");
            // 1910 sits at index 0 though 3010 was added first, so accounts are kept in id order.
            // An existing account is returned as it is, and its name is not replaced.
            Assert.Same(Model.AccountCollection[0], Model.AddAccountIfNotExists("1910", "annat"));
            Assert.Equal("Kassa", Model.AccountCollection.FindAccountById("1910").AccountName);
            Assert.Null(Model.AccountCollection.FindAccountById("2440"));
        }
    }
}
