namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects financial years (IAccountsManager.GetFinancialYearList).
    /// </summary>
    public interface IFinancialYearQuery
    {
        void SetFinancialYearUniqueId(int Value);
    }
}
