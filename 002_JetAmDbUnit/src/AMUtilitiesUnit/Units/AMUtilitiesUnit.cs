namespace AMUtilitiesUnit.Units
{
    /// <summary>Unit class of AMUtilitiesUnit (nothing to initialise).</summary>
    public sealed class AMUtilitiesUnit
    {
    }
}
