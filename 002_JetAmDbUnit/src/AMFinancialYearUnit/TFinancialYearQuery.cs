using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMFinancialYearUnit
{
    /// <summary>
    /// Which financial years a list holds: the one of the given begin/end dates, those within the dates set, or the last XFinancialYears years up to the one
    /// beginning (or ending) on the date set, latest first. Unset dates (0) don't limit.
    /// </summary>
    [TUnitName("AMFinancialYearUnit")]
    public class TFinancialYearQuery : IFinancialYearQuery
    {
        public TFinancialYearQuery(AMConstantsUnit.TAMDbType ADbType) { }

        public int FinancialYearUniqueId { get; set; } = -1;
        public TDateTime BeginDate { get; set; }
        public TDateTime EndDate { get; set; }
        public TDateTime BeginDateAsFrom { get; set; }
        public TDateTime EndDateUpTo { get; set; }
        public int XFinancialYears { get; set; }
        public TDateTime XFYLastYearBeginDate { get; set; }
        public TDateTime XFYLastYearEndDate { get; set; }

        public void SetFinancialYearUniqueId(int Value) { FinancialYearUniqueId = Value; }
        public void SetBeginDate(TDateTime Value) { BeginDate = Value; }
        public void SetEndDate(TDateTime Value) { EndDate = Value; }

        /// <summary>The years' order: by begin date unless set (descending for the last X years, unless a direction is set).</summary>
        public TFinancialYearSortOrder SortOrder { get; set; }
        public TSortDirection? SortDirection { get; set; }
        public void SetSortOrder(TFinancialYearSortOrder Value) { SortOrder = Value; }
        public void SetSortDirection(TSortDirection Value) { SortDirection = Value; }

        /// <summary>The query's SQL and its parameters.</summary>
        public string GetSQL(List<object> AParams)
        {
            string Where = "";
            if (FinancialYearUniqueId != -1) { Where += " AND UniqueId = ?"; AParams.Add(FinancialYearUniqueId); }
            if ((double)BeginDate != 0) { Where += " AND BeginDate = ?"; AParams.Add(BeginDate); }
            if ((double)EndDate != 0) { Where += " AND EndDate = ?"; AParams.Add(EndDate); }
            if ((double)BeginDateAsFrom != 0) { Where += " AND BeginDate >= ?"; AParams.Add(BeginDateAsFrom); }
            if ((double)EndDateUpTo != 0) { Where += " AND EndDate <= ?"; AParams.Add(EndDateUpTo); }
            if (XFinancialYears != 0)
            {
                if ((double)XFYLastYearBeginDate != 0) { Where += " AND BeginDate <= ?"; AParams.Add(XFYLastYearBeginDate); }
                if ((double)XFYLastYearEndDate != 0) { Where += " AND EndDate <= ?"; AParams.Add(XFYLastYearEndDate); }
            }
            return "SELECT * FROM FinancialYears" + (Where == "" ? "" : " WHERE" + Where.Substring(4)) + " ORDER BY " + (SortOrder == TFinancialYearSortOrder.ysSortOnEndDate ? "EndDate" : "BeginDate") + ((SortDirection.HasValue ? SortDirection.Value == TSortDirection.sdDescending : XFinancialYears != 0) ? " DESC" : "");
        }
    }
}
