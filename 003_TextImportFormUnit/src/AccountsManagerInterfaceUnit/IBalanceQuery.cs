namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects account balances (IAccountsManager.GetBalanceList).
    /// </summary>
    public interface IBalanceQuery
    {
    }
}
