namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The conditions of a list of accounting object balances (the accounts manager's NewAccountingObjectBalanceQuery).
    /// </summary>
    public interface IAccountingObjectBalanceQuery
    {
    }
}
