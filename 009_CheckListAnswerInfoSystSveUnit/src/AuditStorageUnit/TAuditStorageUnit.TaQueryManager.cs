namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The document's transaction analysis among the storage unit's model managers.</summary>
        public TaQueryManagerUnit.TTaQueryManager TaQueryManager
        {
            get { return (TaQueryManagerUnit.TTaQueryManager)StorageUnit.InsertModelManager(typeof(TaQueryManagerUnit.TTaQueryManager)); }
        }
    }
}
