namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The period balances a period balance query selects (the accounts manager's GetPeriodBalanceList).
    /// </summary>
    public interface IPeriodBalanceList
    {
    }
}
