namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects periods (IAccountsManager.GetPeriodList).
    /// </summary>
    public interface IPeriodQuery
    {
        int FinancialYearUniqueId { get; set; }
        TPeriodSortOrder SortOrder { get; set; }
    }
}
