/*
 * Names the application processes; each value's number is its zero-based declaration position.
 */
namespace Core
{
    public enum BaseAppProcessIds
    {
        ClosingOfBooks,
        Tax,
        Audit,
        TransactionAnalysis,
        Document,
        StudioBase,
        Bureau,
        GroupConsolidation
    }
}
