namespace DataProviderTypesUnit.Units
{
    /// <summary>The DataProviderTypesUnit unit, which the units of the data providers initialise; it sets nothing up.</summary>
    public static class DataProviderTypesUnit
    {
    }
}
