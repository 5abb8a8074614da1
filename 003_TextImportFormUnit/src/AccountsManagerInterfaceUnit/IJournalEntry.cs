/*
 * Describes a voucher of a journal. Its id, text and date can be read and set, and its cancelled
 * flag and unique id can only be read. It refers to its journal and its origin by their unique
 * ids.
 */
using Borland.Delphi;

namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A journal entry (voucher) of a journal.
    /// </summary>
    public interface IJournalEntry
    {
        int UniqueId { get; }
        int GetUniqueId();
        string GetJournalEntryId();
        void SetJournalEntryId(string Value);
        string GetJournalEntryText();
        void SetJournalEntryText(string Value);
        TDateTime GetJournalEntryDate();
        void SetJournalEntryDate(TDateTime Value);
        bool GetCancelled();
        void SetJournalUniqueId(int Value);
        void SetJournalEntryOriginUniqueId(int Value);
        int GetJournalUniqueId();
        int GetJournalEntryOriginUniqueId();
    }
}
