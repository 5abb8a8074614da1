namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Accounts found by the accounts manager.
    /// </summary>
    public interface IAccountList
    {
        IAccount GetAccount(int Index);
    }
}
