using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMJournalUnit
{
    /// <summary>Which journals a list holds: the one of a journal id, or all (""), by journal id (or by unique id, SortOrder joUniqueIdAsc).</summary>
    [TUnitName("AmJournalUnit")]
    public class TJournalQuery : IJournalQuery
    {
        public string JournalId { get; set; } = "";

        /// <summary>Journals are kept for all years: the year selects no fewer of them.</summary>
        public void SetFinancialYearUniqueId(int Value) { }

        internal TJournalSortOrder? FSortOrder;
        public void SetSortOrder(TJournalSortOrder Value) { FSortOrder = Value; }
    }
}
