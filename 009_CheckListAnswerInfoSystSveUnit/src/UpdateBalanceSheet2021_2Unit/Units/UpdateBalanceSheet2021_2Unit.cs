namespace UpdateBalanceSheet2021_2Unit.Units
{
    /// <summary>
    /// Unit class of UpdateBalanceSheet2021_2Unit (the units that use it run its class constructor first); its
    /// initialization has nothing to do.
    /// </summary>
    [Borland.Delphi.TUnitName("UpdateBalanceSheet2021_2Unit")]
    public sealed class UpdateBalanceSheet2021_2Unit
    {
    }
}
