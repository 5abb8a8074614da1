namespace PrintFundamentalDataUnit.Units
{
    /// <summary>The PrintFundamentalDataUnit unit (its class constructor runs before the printout's).</summary>
    public static class PrintFundamentalDataUnit
    {
    }
}
