using AccountsManagerInterfaceUnit;

namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        private DataProviderInterfaceUnit.IDataProvider FDataProvider;

        /// <summary>
        /// The document's accounts database: the accounts manager among the storage unit's model managers (written into the
        /// storage file with the document). A document whose manager has no database yet is set up by InitAccountsManager
        /// (a new database, the account row managers' account list) the first time it is asked for.
        /// </summary>
        public IAccountsManager AccountsManager
        {
            get
            {
                AccountsManagerUnit.TAccountsManager Manager = (AccountsManagerUnit.TAccountsManager)StorageUnit.InsertModelManager(typeof(AccountsManagerUnit.TAccountsManager));
                if (Manager.GetDatabaseFilename() == "")
                    InitAccountsManager(Manager, true);
                return Manager;
            }
        }

        /// <summary>The source the document's reports read their field values from: the values of its models (model addresses).</summary>
        public DataProviderInterfaceUnit.IDataProvider GetDataProvider()
        {
            if (FDataProvider == null)
            {
                DataProviderUnit.TDataProvider Provider = new DataProviderUnit.TDataProvider();
                Provider.AddDataProviderItem(new MvDataProviderItemUnit.TMvDataProviderItem(ModelManager));
                FDataProvider = Provider;
            }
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
