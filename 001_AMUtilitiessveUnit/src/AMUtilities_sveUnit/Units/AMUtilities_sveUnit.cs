namespace AMUtilities_sveUnit.Units
{
    /// <summary>Unit class of AMUtilities_sveUnit (nothing to initialise).</summary>
    public sealed class AMUtilities_sveUnit
    {
    }
}
