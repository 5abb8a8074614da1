// Stand-in for Cyvevia.Utils.Exchange (the maker's exchange assembly, not in the tree): the journal entries of an
// imported file as the SAF-T import control reads them.
namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>The journal entries (vouchers) an exchange file holds.</summary>
    public interface IExchangeJournals
    {
        int Count { get; }
        IExchangeJournalEntry this[int index] { get; }
    }
}
