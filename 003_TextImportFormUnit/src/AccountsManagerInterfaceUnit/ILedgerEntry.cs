using Borland.Delphi;

namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A ledger entry (one account line) of a journal entry.
    /// </summary>
    public interface ILedgerEntry
    {
        int JournalEntryUniqueId { get; set; }
        int GetAccountUniqueId();
        void SetAccountUniqueId(int Value);
        void SetOrderNumberWithinJournalEntry(int Value);
        string GetLedgerEntryText();
        void SetLedgerEntryText(string Value);
        TDateTime GetLedgerEntryDate();
        void SetLedgerEntryDate(TDateTime Value);
        Currency GetAmount();
        void SetAmount(Currency Value);
    }
}
