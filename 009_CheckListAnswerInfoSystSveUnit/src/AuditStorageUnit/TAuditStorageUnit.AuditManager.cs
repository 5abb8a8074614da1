namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The document's audit model manager among the storage unit's model managers.</summary>
        public AuditManagerUnit.TAuditManager AuditManager
        {
            get { return (AuditManagerUnit.TAuditManager)StorageUnit.InsertModelManager(typeof(AuditManagerUnit.TAuditManager)); }
        }
    }
}
