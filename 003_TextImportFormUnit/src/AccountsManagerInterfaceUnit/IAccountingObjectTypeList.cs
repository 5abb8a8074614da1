namespace AccountsManagerInterfaceUnit
{
    /// <summary>Accounting object types found by the accounts manager.</summary>
    public interface IAccountingObjectTypeList
    {
        int Count { get; }
        IAccountingObjectType this[int Index] { get; }
    }
}
