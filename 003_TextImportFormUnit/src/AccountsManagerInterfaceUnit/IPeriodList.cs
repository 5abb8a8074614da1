namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Periods found by the accounts manager.
    /// </summary>
    public interface IPeriodList
    {
    }
}
