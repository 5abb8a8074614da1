namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The conditions of a list of period balances (the accounts manager's NewPeriodBalanceQuery; GetPeriodBalanceList reads it).
    /// </summary>
    public interface IPeriodBalanceQuery
    {
    }
}
