using Borland.Delphi;

namespace AMPeriodValueUnit
{
    /// <summary>One value of a period (or day) of the accounts: the sum of its ledger entries.</summary>
    [TUnitName("AMPeriodValueUnit")]
    public interface IPeriodValue
    {
        Currency GetValue();
    }
}
