using Borland.Delphi;

namespace AMPeriodValueUnit
{
    /// <summary>The values of consecutive periods (or days), in date order.</summary>
    [TUnitName("AMPeriodValueUnit")]
    public interface IPeriodValues
    {
        int GetCount();
        IPeriodValue GetItem(int Index);
    }
}
