namespace AccountsManagerInterfaceUnit
{
    /// <summary>Accounting objects found by the accounts manager.</summary>
    public interface IAccountingObjectList
    {
        int Count { get; }
        IAccountingObject this[int Index] { get; }
    }
}
