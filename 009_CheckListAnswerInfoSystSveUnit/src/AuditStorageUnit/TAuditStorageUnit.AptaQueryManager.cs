namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The document's test questions among the storage unit's model managers.</summary>
        public AptaQueryManagerUnit.TAptaQueryManager AptaQueryManager
        {
            get { return (AptaQueryManagerUnit.TAptaQueryManager)StorageUnit.InsertModelManager(typeof(AptaQueryManagerUnit.TAptaQueryManager)); }
        }
    }
}
