/*
 * Holds the conditions that select financial years: date bounds, a count of latest years with that
 * last year's dates, one year's unique id, and the order and direction of the list.
 */
using Borland.Delphi;

namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects financial years (IAccountsManager.GetFinancialYearList).
    /// </summary>
    public interface IFinancialYearQuery
    {
        TDateTime BeginDate { get; set; }
        TDateTime EndDate { get; set; }
        TDateTime BeginDateAsFrom { get; set; }
        TDateTime EndDateUpTo { get; set; }
        int XFinancialYears { get; set; }
        TDateTime XFYLastYearBeginDate { get; set; }
        TDateTime XFYLastYearEndDate { get; set; }
        void SetFinancialYearUniqueId(int Value);
        void SetBeginDate(TDateTime Value);
        void SetEndDate(TDateTime Value);
        void SetSortOrder(TFinancialYearSortOrder Value);
        void SetSortDirection(TSortDirection Value);
    }
}
