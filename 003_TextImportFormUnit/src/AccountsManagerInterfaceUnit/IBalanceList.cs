namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Account balances found by the accounts manager.
    /// </summary>
    public interface IBalanceList
    {
        int Count { get; }
        IBalance this[int Index] { get; }
        IBalance GetFinancialYearBalance(int AAccountUniqueId, int AFinancialYearUniqueId);
        int GetCount();
        IBalance GetBalance(int Index);
    }
}
