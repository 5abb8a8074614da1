namespace TaStatementUnit
{
    /// <summary>
    /// What the transaction analysis' statements and queries ask the program for: the document's accounts database and the
    /// financial year they run on (the document's TA query manager answers).
    /// </summary>
    [Borland.Delphi.TUnitName("TaStatementUnit")]
    public interface ITaNotifyApp
    {
        AccountsManagerInterfaceUnit.IAccountsManager GetAccountsManager();

        /// <summary>The accounts database's current (last) financial year; nil when it has none.</summary>
        AccountsManagerInterfaceUnit.IFinancialYear GetCurrentFinancialYear();
    }
}
