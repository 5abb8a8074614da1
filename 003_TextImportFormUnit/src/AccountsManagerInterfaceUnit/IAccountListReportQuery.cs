namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The conditions of an account list report (the accounts manager's NewAccountListReportQuery).
    /// </summary>
    public interface IAccountListReportQuery
    {
        void SetFinancialYearUniqueId(int Value);
    }
}
