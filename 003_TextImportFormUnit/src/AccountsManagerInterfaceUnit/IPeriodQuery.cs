/*
 * Sets what selects periods: a year's unique id or a single period's, date bounds on where periods
 * begin and end, and the list's order and direction.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects periods (IAccountsManager.GetPeriodList).
    /// </summary>
    public interface IPeriodQuery
    {
        int FinancialYearUniqueId { get; set; }
        TPeriodSortOrder SortOrder { get; set; }
        void SetBeginDateUpTo(Borland.Delphi.TDateTime Value);
        void SetEndDateAsFrom(Borland.Delphi.TDateTime Value);
        void SetSortOrder(TPeriodSortOrder Value);
        void SetSortDirection(TSortDirection Value);
        void SetPeriodUniqueId(int Value);
    }
}
