namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The accounting object balances a query selects (the accounts manager's GetAccountingObjectBalanceList).
    /// </summary>
    public interface IAccountingObjectBalanceList
    {
    }
}
