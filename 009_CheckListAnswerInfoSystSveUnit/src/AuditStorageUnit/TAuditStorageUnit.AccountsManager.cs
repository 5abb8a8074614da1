using AccountsManagerInterfaceUnit;

namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        private DataProviderInterfaceUnit.IDataProvider FDataProvider;

        /// <summary>
        /// The document's accounts database: the accounts manager among the storage unit's model managers (the document
        /// opens its database on it).
        /// </summary>
        public IAccountsManager AccountsManager
        {
            get { return (IAccountsManager)StorageUnit.InsertModelManager(typeof(AccountsManagerUnit.TAccountsManager)); }
        }

        /// <summary>The source the document's reports read their field values from.</summary>
        public DataProviderInterfaceUnit.IDataProvider GetDataProvider()
        {
            if (FDataProvider == null)
                FDataProvider = new DataProviderUnit.TDataProvider();
            return FDataProvider;
        }

        /// <summary>
        /// The accounts database's unique id of the document's financial year with this index (0 the current year, 1 the
        /// one before ...); -1 when the document has no such year or the accounts database does not hold it.
        /// </summary>
        public int GetFinancialYearUniqueId(int Index)
        {
            if (Index < 0 || Index >= FinancialYears.Count)
                return -1;
            FinancialYearsManagerUnit.TFinancialYear Year = FinancialYears.get_FinancialYears(Index);
            return AMUtilitiesUnit.TAMUtilities.GetFinancialYearUniqueIdByDates(Year.GetStartDate(), Year.GetEndDate(), AccountsManager);
        }
    }
}
