namespace StorageTypes
{
    /// <summary>
    /// The hooks a storage calls around reading and writing its metadata.
    /// </summary>
    [Borland.Delphi.TUnitName("StorageTypes")]
    public interface IMetaDataUtils
    {
        void KeepOldValues(TStorageMetaData OldMetaData, TStorageMetaData NewMetaData);
        void PostRead(IReadManager aReadManager, object aInfo, bool ReadingOk);
        void PreRead(IReadManager aReadManager, object aInfo);
        void Validate(TStorageMetaData MetaData, bool Reading);
    }
}
