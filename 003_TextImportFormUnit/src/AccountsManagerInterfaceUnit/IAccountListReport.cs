namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// An account list report over the accounts database (the accounts manager's GetAccountListReport; the caller ends the connection).
    /// </summary>
    public interface IAccountListReport
    {
    }
}
