namespace AccountsManagerInterfaceUnit
{
    /// <summary>Selects accounting object types (IAccountsManager.GetAccountingObjectTypeList).</summary>
    public interface IAccountingObjectTypeQuery
    {
    }
}
