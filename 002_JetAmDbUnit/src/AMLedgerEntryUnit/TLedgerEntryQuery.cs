/*
 * Builds the SELECT for the LedgerEntries list. When a journal entry id is set, it returns only
 * that entry's rows and appends the id to AParams as the value for the single "?". Otherwise it
 * returns every row, grouped by journal entry. Within a journal entry, rows follow their order
 * number, and UniqueId breaks ties.
 */
using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMLedgerEntryUnit
{
    /// <summary>Which ledger entries a list holds: a journal entry's (-1: every one's), in their order within it.</summary>
    [TUnitName("AMLedgerEntryUnit")]
    public class TLedgerEntryQuery : ILedgerEntryQuery
    {
        internal int FJournalEntryUniqueId = -1;

        public TLedgerEntryQuery(AMConstantsUnit.TAMDbType ADbType) { }

        public void SetJournalEntryUniqueId(int Value) { FJournalEntryUniqueId = Value; }

        public string GetSQL(List<object> AParams)
        {
            if (FJournalEntryUniqueId != -1)
            {
                // Added just before returning the text with one "?", so AParams and the
                // placeholders stay in step.
                AParams.Add(FJournalEntryUniqueId);
                return "SELECT * FROM LedgerEntries WHERE JournalEntryUniqueId = ? ORDER BY OrderNumberWithinJournalEntry, UniqueId";
            }
            return "SELECT * FROM LedgerEntries ORDER BY JournalEntryUniqueId, OrderNumberWithinJournalEntry, UniqueId";
        }
    }
}
