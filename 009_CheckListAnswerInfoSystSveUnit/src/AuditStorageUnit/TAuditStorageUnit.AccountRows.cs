namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>The document's account row managers (balance sheet, income statement ...).</summary>
        public AccountRowModelManagerUnit.TAccountRowModelManager AccountRowModelManager
        {
            get { return (AccountRowModelManagerUnit.TAccountRowModelManager)StorageUnit.InsertModelManager(typeof(AccountRowModelManagerUnit.TAccountRowModelManager)); }
        }
    }
}
