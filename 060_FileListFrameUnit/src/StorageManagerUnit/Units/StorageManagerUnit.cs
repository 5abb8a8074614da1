namespace StorageManagerUnit.Units
{
    /// <summary>The StorageManagerUnit unit; its initialization has nothing to set up.</summary>
    public sealed class StorageManagerUnit
    {
    }
}
