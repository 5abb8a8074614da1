/*
 * Builds the SELECT for the Periods list from the filters set on the query. Each filter that is
 * set adds an " AND" condition to Where and its value to AParams, in the same order as the "?"
 * marks. Setting BeginDateUpTo and EndDateAsFrom together selects the periods that overlap that
 * date range.
 */
using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMPeriodUnit
{
    /// <summary>Which periods a list holds: one by UniqueId, a year's (-1: every year's), those overlapping the dates set, in order.</summary>
    [TUnitName("AMPeriodUnit")]
    public class TPeriodQuery : IPeriodQuery
    {
        internal TDateTime FBeginDateUpTo;
        internal TDateTime FEndDateAsFrom;
        /// <summary>
        /// -1 means no filter on UniqueId.
        /// </summary>
        internal int FPeriodUniqueId = -1;
        internal TSortDirection FSortDirection = TSortDirection.sdAscending;

        public TPeriodQuery(AMConstantsUnit.TAMDbType ADbType) { }

        /// <summary>
        /// -1 leaves periods of every financial year in the list.
        /// </summary>
        public int FinancialYearUniqueId { get; set; } = -1;
        public TPeriodSortOrder SortOrder { get; set; }

        public void SetPeriodUniqueId(int Value) { FPeriodUniqueId = Value; }
        public void SetBeginDateUpTo(TDateTime Value) { FBeginDateUpTo = Value; }
        public void SetEndDateAsFrom(TDateTime Value) { FEndDateAsFrom = Value; }
        public void SetSortOrder(TPeriodSortOrder Value) { SortOrder = Value; }
        public void SetSortDirection(TSortDirection Value) { FSortDirection = Value; }

        public string GetSQL(List<object> AParams)
        {
            string Where = "";
            if (FPeriodUniqueId != -1) { Where += " AND UniqueId = ?"; AParams.Add(FPeriodUniqueId); }
            if (FinancialYearUniqueId != -1) { Where += " AND FinancialYearUniqueId = ?"; AParams.Add(FinancialYearUniqueId); }
            // A date still at its default of 0 adds no condition.
            if ((double)FBeginDateUpTo != 0) { Where += " AND BeginDate <= ?"; AParams.Add(FBeginDateUpTo); }
            if ((double)FEndDateAsFrom != 0) { Where += " AND EndDate >= ?"; AParams.Add(FEndDateAsFrom); }
            // The direction applies to both sort keys.
            string Direction = FSortDirection == TSortDirection.sdDescending ? " DESC" : "";
            // Substring(4) drops the leading " AND". For example, with only FinancialYearUniqueId
            // = 3 set, the text becomes "SELECT * FROM Periods WHERE FinancialYearUniqueId = ?
            // ORDER BY BeginDate, OrderNumberWithinFinancialYear" and AParams holds [3].
            return "SELECT * FROM Periods" + (Where == "" ? "" : " WHERE" + Where.Substring(4)) +
                " ORDER BY BeginDate" + Direction + ", OrderNumberWithinFinancialYear" + Direction;
        }
    }
}
