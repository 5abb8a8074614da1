namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The balance of one account and accounting object in one financial year (the accounts manager's NewAccountingObjectBalance).
    /// </summary>
    public interface IAccountingObjectBalance
    {
    }
}
