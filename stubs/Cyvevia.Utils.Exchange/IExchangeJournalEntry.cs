// Stand-in for Cyvevia.Utils.Exchange (the maker's exchange assembly, not in the tree).
namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>One journal entry (voucher) of an exchange file: its number, its text and its rows.</summary>
    public interface IExchangeJournalEntry
    {
        string JournalEntryNo { get; }
        string Text { get; }
        int Count { get; }
        IExchangeLedgerEntry this[int index] { get; }
    }
}
