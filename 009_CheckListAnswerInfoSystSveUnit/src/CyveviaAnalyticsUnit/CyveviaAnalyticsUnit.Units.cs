namespace CyveviaAnalyticsUnit.Units
{
    /// <summary>Unit class of CyveviaAnalyticsUnit (nothing to initialise).</summary>
    public sealed class CyveviaAnalyticsUnit
    {
    }
}
