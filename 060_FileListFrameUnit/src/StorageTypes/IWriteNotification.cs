namespace StorageTypes
{
    /// <summary>
    /// An entry told before and after a storage file is written.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public interface IWriteNotification
    {
        void PreWrite(IWriteManager aWriteManager);
        void PostWrite(IWriteManager aWriteManager);
    }
}
