/*
 * Declares an accounting object query whose only condition is the object type's unique id.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>Selects accounting objects (IAccountsManager.GetAccountingObjectList).</summary>
    public interface IAccountingObjectQuery
    {
        int AccountingObjectTypeUniqueId { get; set; }
    }
}
