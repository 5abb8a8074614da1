namespace AccountsManagerInterfaceUnit
{
    /// <summary>An accounting object (a cost centre, a project ...) of an accounting object type.</summary>
    public interface IAccountingObject
    {
        int UniqueId { get; }
        int AccountingObjectTypeUniqueId { get; set; }
        string ObjectId { get; set; }
        string ObjectName { get; set; }
    }
}
