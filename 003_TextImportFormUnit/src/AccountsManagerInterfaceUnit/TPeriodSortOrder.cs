namespace AccountsManagerInterfaceUnit
{
    /// <summary>The order a period query lists its periods in.</summary>
    public enum TPeriodSortOrder
    {
        psoOrderNumberWithinFinancialYear
    }
}
