namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        private readonly FinancialYearsManagerUnit.TFinancialYearsManager FFinancialYears = new FinancialYearsManagerUnit.TFinancialYearsManager();

        /// <summary>
        /// The file the audit document is read from and saved to ("" while it has none).
        /// </summary>
        public string FileName
        {
            get { return StorageUnit.FileStorage.FileName; }
            set { StorageUnit.FileStorage.FileName = value; }
        }

        /// <summary>
        /// The file's financial years (index 0 the current one).
        /// </summary>
        public FinancialYearsManagerUnit.TFinancialYearsManager FinancialYears
        {
            get { return FFinancialYears; }
        }
    }
}
