/*
 * Collects filter and sort settings for journal entries, and GetSQL turns them into one SELECT
 * with placeholders. Each filter has a value that means "not set": -1 for the ids, null for the
 * entry id, TExtended_DontCare for cancelled, and an empty array for origins. Each filter that is
 * set adds a condition and its parameter, in step. Without a sort order the rows come back by
 * date, then journal, then UniqueId.
 */
using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMJournalEntryUnit
{
    /// <summary>
    /// Which journal entries a list holds: of a year and/or a journal (-1: any), cancelled or not or either, of the origins
    /// given (none given: any); by date, journal and id (SortOrder jeoJournalUniqueId: by journal, then in the order entered).
    /// </summary>
    [TUnitName("AMJournalEntryUnit")]
    public class TJournalEntryQuery : IJournalEntryQuery
    {
        internal TExtendedBoolean FCancelled = TExtendedBoolean.TExtended_DontCare;
        internal int[] FArrayOfJournalEntryOriginUniqueId = new int[0];
        internal int FFinancialYearUniqueId = -1;
        internal int FJournalUniqueId = -1;
        /// <summary>
        /// Null adds no filter; an empty string would match only entries whose id is empty.
        /// </summary>
        internal string FJournalEntryId;
        /// <summary>
        /// Nullable: until SetSortOrder is called, GetSQL uses the date order.
        /// </summary>
        internal TJournalEntrySortOrder? FSortOrder;

        /// <summary>
        /// The database type is not stored.
        /// </summary>
        public TJournalEntryQuery(AMConstantsUnit.TAMDbType ADbType) { }

        public void SetCancelled(TExtendedBoolean Value) { FCancelled = Value; }
        /// <summary>
        /// A null value is stored as an empty array, so GetSQL can read Length without a null
        /// check.
        /// </summary>
        public void SetArrayOfJournalEntryOriginUniqueId(int[] Value) { FArrayOfJournalEntryOriginUniqueId = Value ?? new int[0]; }
        public void SetFinancialYearUniqueId(int Value) { FFinancialYearUniqueId = Value; }
        public void SetJournalUniqueId(int Value) { FJournalUniqueId = Value; }
        public void SetJournalEntryId(string Value) { FJournalEntryId = Value; }
        public void SetSortOrder(TJournalEntrySortOrder Value) { FSortOrder = Value; }

        /// <summary>
        /// Appends to AParams in placeholder order; the caller must pass AParams unchanged to the
        /// command that runs the returned SQL.
        /// </summary>
        public string GetSQL(List<object> AParams)
        {
            string Where = "";
            if (FFinancialYearUniqueId != -1) { Where += " AND Periods.FinancialYearUniqueId = ?"; AParams.Add(FFinancialYearUniqueId); }
            if (FJournalUniqueId != -1) { Where += " AND JournalEntries.JournalUniqueId = ?"; AParams.Add(FJournalUniqueId); }
            if (FJournalEntryId != null) { Where += " AND JournalEntries.JournalEntryId = ?"; AParams.Add(FJournalEntryId); }
            // TExtended_True sends true; any other value except DontCare sends false.
            if (FCancelled != TExtendedBoolean.TExtended_DontCare) { Where += " AND JournalEntries.Cancelled = ?"; AParams.Add(FCancelled == TExtendedBoolean.TExtended_True); }
            if (FArrayOfJournalEntryOriginUniqueId.Length != 0)
            {
                string Marks = "";
                foreach (int Id in FArrayOfJournalEntryOriginUniqueId)
                {
                    Marks += (Marks == "" ? "?" : ", ?");
                    AParams.Add(Id);
                }
                Where += " AND JournalEntries.JournalEntryOriginUniqueId IN (" + Marks + ")";
            }
            // Substring(4) removes the first " AND". The Periods join is always present because
            // the year filter compares Periods.FinancialYearUniqueId.
            return "SELECT JournalEntries.* FROM JournalEntries INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId" +
                (Where == "" ? "" : " WHERE" + Where.Substring(4)) + (FSortOrder == TJournalEntrySortOrder.jeoJournalUniqueId
                    ? " ORDER BY JournalEntries.JournalUniqueId, JournalEntries.UniqueId"
                    : " ORDER BY JournalEntries.JournalEntryDate, JournalEntries.JournalUniqueId, JournalEntries.UniqueId");
        }
    }
}
