namespace AccountsManagerInterfaceUnit
{
    /// <summary>An accounting object type (a dimension, such as cost centre or project), possibly under a parent type.</summary>
    public interface IAccountingObjectType
    {
        int UniqueId { get; }
        string ObjectTypeId { get; set; }
        string ObjectTypeName { get; set; }
        int ParentObjectTypeUniqueId { get; set; }
    }
}
