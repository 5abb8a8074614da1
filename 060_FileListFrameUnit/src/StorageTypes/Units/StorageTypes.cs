namespace StorageTypes.Units
{
    /// <summary>
    /// The StorageTypes unit; its initialization has nothing to set up.
    /// </summary>
    public sealed class StorageTypes
    {
    }
}
