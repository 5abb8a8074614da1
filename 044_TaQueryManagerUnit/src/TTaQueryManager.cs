using AccountsManagerInterfaceUnit;

namespace TaQueryManagerUnit
{
    /// <summary>
    /// The document's transaction analysis (one of the storage unit's model managers): which chart of accounts type its
    /// queries use (the accounts of the new or of the old type), and the document's accounts database they run on.
    /// </summary>
    [Borland.Delphi.TUnitName("TaQueryManagerUnit")]
    public class TTaQueryManager : TorvaVio.TMEPModelManager, TaStatementUnit.ITaNotifyApp
    {
        /// <summary>Whether the queries use the accounts of the new chart of accounts type (they do unless set otherwise).</summary>
        public bool NewChartOfAccountsType { get; set; } = true;

        public bool NewChartOfAccountsTypeActive()
        {
            return NewChartOfAccountsType;
        }

        public bool OldChartOfAccountsTypeActive()
        {
            return !NewChartOfAccountsType;
        }

        /// <summary>The accounts manager among the storage unit's model managers (nil when it has none).</summary>
        public IAccountsManager GetAccountsManager()
        {
            return StorageUnit == null ? null : StorageUnit.FindModelManagerOfKind(typeof(IAccountsManager)) as IAccountsManager;
        }

        public IFinancialYear GetCurrentFinancialYear()
        {
            IAccountsManager AccountsManager = GetAccountsManager();
            if (AccountsManager == null)
                return null;
            IFinancialYearList Years = AccountsManager.GetLastXFinancialYearList(1);
            return Years.GetCount() > 0 ? Years.GetFinancialYear(0) : null;
        }
    }
}
