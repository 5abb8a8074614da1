// Stand-in for Cyvevia.Utils.Exchange (the maker's exchange assembly, not in the tree).
namespace Cyvevia.Utils.Exchange.Interfaces
{
    /// <summary>One row of a journal entry: its amount (debit positive, credit negative).</summary>
    public interface IExchangeLedgerEntry
    {
        decimal Amount { get; }
    }
}
