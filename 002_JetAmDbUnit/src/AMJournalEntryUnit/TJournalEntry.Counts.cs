/*
 * Counts the journal entries that match a set of optional filters, and the ledger entries that
 * belong to them. Each filter that is set appends " AND condition" to one WHERE text and adds its
 * value to Params, in the same order as the placeholders. The finished FROM/WHERE text is used
 * twice: once for the journal-entry count and once as a subquery for the ledger-entry count, both
 * with the same parameter array.
 */
using System.Collections.Generic;
using Borland.Delphi;
using AccountsDbUnit;

namespace AMJournalEntryUnit
{
    public partial class TJournalEntry
    {
        /// <summary>
        /// The number of journal entries, and of their ledger entries, dated within the dates (0: open), in the journals
        /// from/up to the journal ids (each bound only when set), with original ids within the bounds ("": open) and of
        /// the origins given (none given: any).
        /// </summary>
        public static void GetJournalEntryCountAndLedgerEntryCount(TDateTime AJournalEntryDateAsFrom, TDateTime AJournalEntryDateUpTo, string AJournalIdAsFrom, string AJournalIdUpTo,
            bool AJournalIdAsFromIsSet, bool AJournalIdUpToIsSet, string AJournalEntryOriginalIdAsFrom, string AJournalEntryOriginalIdUpTo, int[] AArrayOfJournalEntryOriginUniqueId,
            TAccountsDatabase DB, out int AJournalEntryCount, out int ALedgerEntryCount)
        {
            List<object> Params = new List<object>();
            string Where = "";
            // A zero TDateTime leaves the bound open. Only the date part is passed, so a time of
            // day on a bound does not change which days match.
            if ((double)AJournalEntryDateAsFrom != 0) { Where += " AND JournalEntries.JournalEntryDate >= ?"; Params.Add(((System.DateTime)AJournalEntryDateAsFrom).Date); }
            if ((double)AJournalEntryDateUpTo != 0) { Where += " AND JournalEntries.JournalEntryDate <= ?"; Params.Add(((System.DateTime)AJournalEntryDateUpTo).Date); }
            // The journal id bounds have their own flags because an empty string can itself be a
            // bound. A null id is sent as "".
            if (AJournalIdAsFromIsSet) { Where += " AND Journals.JournalId >= ?"; Params.Add(AJournalIdAsFrom ?? ""); }
            if (AJournalIdUpToIsSet) { Where += " AND Journals.JournalId <= ?"; Params.Add(AJournalIdUpTo ?? ""); }
            // A null or empty original id leaves that bound open, so here an empty string cannot
            // be used as a bound.
            if (!string.IsNullOrEmpty(AJournalEntryOriginalIdAsFrom)) { Where += " AND JournalEntries.JournalEntryOriginalId >= ?"; Params.Add(AJournalEntryOriginalIdAsFrom); }
            if (!string.IsNullOrEmpty(AJournalEntryOriginalIdUpTo)) { Where += " AND JournalEntries.JournalEntryOriginalId <= ?"; Params.Add(AJournalEntryOriginalIdUpTo); }
            // A null or empty array adds no origin filter, so entries of every origin are counted.
            if (AArrayOfJournalEntryOriginUniqueId != null && AArrayOfJournalEntryOriginUniqueId.Length != 0)
            {
                // Builds one placeholder per id. For the ids {3, 7}, Marks becomes "?, ?" and
                // Params gains 3 and then 7.
                string Marks = "";
                foreach (int Id in AArrayOfJournalEntryOriginUniqueId)
                {
                    Marks += (Marks == "" ? "?" : ", ?");
                    Params.Add(Id);
                }
                Where += " AND JournalEntries.JournalEntryOriginUniqueId IN (" + Marks + ")";
            }
            // Substring(4) removes the leading " AND" from the first condition. For example, " AND
            // Journals.JournalId >= ?" becomes " WHERE Journals.JournalId >= ?".
            string Entries = "FROM JournalEntries INNER JOIN Journals ON Journals.UniqueId = JournalEntries.JournalUniqueId" + (Where == "" ? "" : " WHERE" + Where.Substring(4));
            AJournalEntryCount = DB.ExecuteIntScalar("SELECT COUNT(*) " + Entries, Params.ToArray());
            // The same Entries text is nested as the IN subquery, so its placeholders appear in
            // the same order and the same Params array fits this command too.
            ALedgerEntryCount = DB.ExecuteIntScalar("SELECT COUNT(*) FROM LedgerEntries WHERE JournalEntryUniqueId IN (SELECT JournalEntries.UniqueId " + Entries + ")", Params.ToArray());
        }
    }
}
