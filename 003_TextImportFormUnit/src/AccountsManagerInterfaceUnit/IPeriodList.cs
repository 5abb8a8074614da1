namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Periods found by the accounts manager.
    /// </summary>
    public interface IPeriodList
    {
        int Count { get; }
        IPeriod this[int Index] { get; }
        IPeriod GetPeriodByDate(Borland.Delphi.TDateTime ADate);
        int GetCount();
        IPeriod GetPeriod(int Index);
    }
}
