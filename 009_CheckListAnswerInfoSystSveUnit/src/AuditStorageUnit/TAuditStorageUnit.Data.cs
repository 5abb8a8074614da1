namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        /// <summary>
        /// The file the audit document is read from and saved to ("" while it has none).
        /// </summary>
        public string FileName
        {
            get { return StorageUnit.FileStorage.FileName; }
            set { StorageUnit.FileStorage.FileName = value; }
        }

        /// <summary>
        /// The file's financial years (index 0 the current one): the years manager among the storage unit's model managers
        /// (written into the storage file with the document), the one the text import takes.
        /// </summary>
        public FinancialYearsManagerUnit.TFinancialYearsManager FinancialYears
        {
            get { return (FinancialYearsManagerUnit.TFinancialYearsManager)StorageUnit.InsertModelManager(typeof(FinancialYearsManagerUnit.TFinancialYearsManager)); }
        }
    }
}
