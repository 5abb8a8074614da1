namespace AMPeriodValueUnit.Units
{
    /// <summary>Unit class of AMPeriodValueUnit (nothing to initialise).</summary>
    public sealed class AMPeriodValueUnit
    {
    }
}
