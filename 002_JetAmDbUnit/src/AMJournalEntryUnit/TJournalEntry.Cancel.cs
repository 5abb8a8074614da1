using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMJournalEntryUnit
{
    public partial class TJournalEntry
    {
        /// <summary>
        /// Marks the journal entry cancelled (a stored one in the database too); it keeps its id and ledger entries, so
        /// an entry may be cancelled before it is stored.
        /// </summary>
        public static void Cancel(IJournalEntry AJournalEntry, TAccountsDatabase DB)
        {
            TJournalEntry Entry = (TJournalEntry)AJournalEntry;
            Entry.FCancelled = true;
            if (Entry.FUniqueId != -1)
                DB.ExecuteNonQueryCommand("UPDATE JournalEntries SET Cancelled = ? WHERE UniqueId = ?", true, Entry.FUniqueId);
        }

        public static void Cancel(string AJournalId, string AJournalEntryId, int AFinancialYearUniqueId, TAccountsDatabase DB)
        {
            IJournalEntry Entry = GetJournalEntry(AJournalId, AJournalEntryId, AFinancialYearUniqueId, DB);
            if (Entry != null)
                Cancel(Entry, DB);
        }

        /// <summary>True when the stored journal entry is the last one of its journal in its financial year, so cancelling deletes it.</summary>
        public static bool CancelButDeleteIfLast_WillDelete(IJournalEntry AJournalEntry, TAccountsDatabase DB)
        {
            TJournalEntry Entry = (TJournalEntry)AJournalEntry;
            if (Entry.FUniqueId == -1)
                return false;
            return DB.ExecuteIntScalar("SELECT COUNT(*) FROM JournalEntries INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId WHERE JournalEntries.JournalUniqueId = ? AND JournalEntries.UniqueId > ? AND Periods.FinancialYearUniqueId = (SELECT P.FinancialYearUniqueId FROM Periods P WHERE P.UniqueId = ?)",
                Entry.FJournalUniqueId, Entry.FUniqueId, Entry.FPeriodUniqueId) == 0;
        }

        /// <summary>Deletes the journal entry when it is the last of its journal in its year (no gap is left), else cancels it.</summary>
        public static void CancelButDeleteIfLast(IJournalEntry AJournalEntry, TAccountsDatabase DB)
        {
            if (CancelButDeleteIfLast_WillDelete(AJournalEntry, DB))
                Delete(AJournalEntry, DB);
            else
                Cancel(AJournalEntry, DB);
        }
    }
}
