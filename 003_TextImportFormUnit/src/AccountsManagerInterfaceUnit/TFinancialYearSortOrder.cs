namespace AccountsManagerInterfaceUnit
{
    /// <summary>What a financial year list is ordered on (IFinancialYearQuery.SetSortOrder).</summary>
    [Borland.Delphi.TUnitName("AccountsManagerInterfaceUnit")]
    public enum TFinancialYearSortOrder
    {
        ysSortOnBeginDate,
        ysSortOnEndDate
    }
}
