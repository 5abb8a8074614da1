namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects periods (IAccountsManager.GetPeriodList).
    /// </summary>
    public interface IPeriodQuery
    {
    }
}
