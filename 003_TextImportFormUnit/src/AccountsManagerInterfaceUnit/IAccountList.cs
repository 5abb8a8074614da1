namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Accounts found by the accounts manager.
    /// </summary>
    public interface IAccountList
    {
        IAccount GetAccount(int Index);
        int Count { get; }
        IAccount this[int Index] { get; }
        int GetCount();
    }
}
