namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Financial years found by the accounts manager.
    /// </summary>
    public interface IFinancialYearList
    {
        int GetCount();
        IFinancialYear GetFinancialYear(int Index);
        int Count { get; }
        IFinancialYear this[int Index] { get; }
    }
}
