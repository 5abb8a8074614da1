namespace AccountsManagerInterfaceUnit
{
    /// <summary>The order a period query lists its periods in.</summary>
    public enum TPeriodSortOrder
    {
        psoOrderNumberWithinFinancialYear,
        /// <summary>The periods' number within their year (003's text import names it so).</summary>
        ptSpNumber = psoOrderNumberWithinFinancialYear
    }
}
